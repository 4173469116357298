// Stand-in for the Realistic Car Controller scripts that CahngeRccControl switches between.

#region

using UnityEngine;

#endregion

// Drives its car while enabled; no physics runs here.
public class RCC_CarControllerV3 : MonoBehaviour
{
}

public static class RCC_UIController
{
    public static int ChangeCount;
    public static bool ischangeRcc;

    // The change-car button.
    public static void ChangeCar()
    {
        ChangeCount++;
    }
}
