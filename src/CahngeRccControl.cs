/*
 * Each frame, reads the shared RCC_UIController.ChangeCount to decide which of the two car
 * controllers drives. It enables one controller, disables the other and swaps the Rigidbody drag
 * of the two cars. It then mirrors the choice into RCC_UIController.ischangeRcc.
 */
#region

using UnityEngine;

#endregion

public class CahngeRccControl : MonoBehaviour
{
    public RCC_CarControllerV3 rcc;
    public RCC_CarControllerV3 rcc2;

    public GameObject Car1;
    public GameObject Car2;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Values above 1 wrap to 0, so 2 becomes 0 and the first branch runs in this same frame;
        // negative values match no branch and change nothing.
        if (RCC_UIController.ChangeCount > 1)
        {
            RCC_UIController.ChangeCount = 0;
        }

        if (RCC_UIController.ChangeCount == 0)
        {
            Debug.Log("1111111111111111" + RCC_UIController.ChangeCount);
            rcc.enabled = false;
            rcc2.enabled = true;

            // At count 0 Car1 gets the heavy drag and Car2 the light one, and the count 1 branch
            // mirrors this.
            Car1.transform.GetComponent<Rigidbody>().drag = 0.75f;
            Car2.transform.GetComponent<Rigidbody>().drag = 0.05f;
        }
        if (RCC_UIController.ChangeCount == 1)
        {
            Debug.Log("222222222222222" + RCC_UIController.ChangeCount);
            rcc2.enabled = false;
            rcc.enabled = true;

            Car2.transform.GetComponent<Rigidbody>().drag = 0.751f;
            Car1.transform.GetComponent<Rigidbody>().drag = 0.05f;
        }


        if (RCC_UIController.ChangeCount == 0)
        {
           
            RCC_UIController.ischangeRcc = true;
        }
        if (RCC_UIController.ChangeCount == 1)
        {
            RCC_UIController.ischangeRcc = false;
        }
        
    }
}
