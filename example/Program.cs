// The engine's part when the first scene loads: it creates the scene's objects and runs frames for a moment.
using UnityEngine;

new GameObject("GameStart").AddComponent<GameStart>();
new GameObject("MMPurchase").AddComponent<MMPurchase>();
for (int frame = 0; frame < 50; frame++)
{
    Engine.Frame();
}
Debug.Log("UserData.xml: " + Utils.getDataPath() + "/UserData.xml");
