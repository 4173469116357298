/*
 * Runs a car-selection menu around the static index count (0 to 3). Update shows only cars[count],
 * sets five stat sliders to fixed values for that index and hides the previous or next arrow at
 * the ends. onButtonPress receives a string from UI buttons and steps count. For each step it
 * shows the matching price object and picks between Buttons[0] and Buttons[1] from the PlayerPrefs
 * key "car" plus count. Other strings switch menus, swap the ad banner or open the shop.
 */
#region

using admob;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class Carselection : MonoBehaviour
{
    public GameObject[] menus;
    public GameObject[] cars;
    public GameObject[] Buttons;
    public GameObject[] price;
    public GameObject nextButton, previousButton, shop;
    public Slider speedSlider;
    public Slider energySlider;
    public Slider rechargeSlider;
    public Slider accelSlider;
    public Slider agilitySlider;
    public Text CoinsLabel;
    public AudioClip clickButton;
    private AudioSource aud;

    /// <summary>
    /// Static, so other scripts can read the chosen car; Start resets it to 0, so each load of this
    /// menu begins on the first car.
    /// </summary>
    public static int count = 0;

    // Use this for initialization
    private void Start()
    {
        Buttons[0].SetActive(true);
        Buttons[1].SetActive(false);
        count = 0;
        CoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
        aud = GetComponent<AudioSource>();
    }

    private void Click()
    {
        aud.PlayOneShot(clickButton);
    }

    private void Update()
    {
        // Update only switches to Buttons[0] when the car is owned; showing Buttons[1] for an
        // unowned car happens only in onButtonPress.
        if (PlayerPrefs.GetInt("car" + count) == 1)
        {
            Buttons[0].SetActive(true);
            Buttons[1].SetActive(false);
        }

        // The bound is fixed at 4, so cars needs at least four entries, and a count outside 0 to 3
        // hides every car.
        for (var n = 0; n < 4; n++)
        {
            if (n == count)
            {
                cars[n].SetActive(true);
            }
            else
            {
                cars[n].SetActive(false);
            }
        }


        if (count == 0)
        {
            previousButton.SetActive(false);
            speedSlider.value = 0.1f;
            energySlider.value = 0.2f;
            rechargeSlider.value = 0.2f;
            accelSlider.value = 0.15f;
            agilitySlider.value = 0.2f;
        }
        else if (count == 1)
        {
            previousButton.SetActive(true);
            speedSlider.value = 0.3f;
            energySlider.value = 0.4f;
            rechargeSlider.value = 0.4f;
            accelSlider.value = 0.35f;
            agilitySlider.value = 0.4f;
        }
        else if (count == 2)
        {
            // The next arrow, hidden at index 3, is shown again here; the previous arrow is
            // likewise restored at index 1.
            nextButton.SetActive(true);
            speedSlider.value = 0.68f;
            energySlider.value = 0.67f;
            rechargeSlider.value = 0.67f;
            accelSlider.value = 0.575f;
            agilitySlider.value = 0.68f;
        }
        else if (count == 3)
        {
            nextButton.SetActive(false);
            speedSlider.value = 1;
            energySlider.value = 1;
            rechargeSlider.value = 1;
            accelSlider.value = 1;
            agilitySlider.value = 1;
        }
    }

    /// <summary>
    /// btn must match one of the exact strings below; any other value only plays the click sound.
    /// </summary>
    public void onButtonPress(string btn)
    {
        Click();
        if (btn == "Next")
        {
            count++;
            foreach (var item in price)
            {
                item.SetActive(false);
            }
            // price has one entry per car after the first: count 2 shows price[1], and car 0 shows
            // no price at all.
            if (count > 0)
            {
                price[count - 1].SetActive(true);
            }

            // A stored value of 1 shows Buttons[0]; any other value, including a missing key read
            // as 0, shows Buttons[1].
            if (PlayerPrefs.GetInt("car" + count) == 1)
            {
                Buttons[0].SetActive(true);
                Buttons[1].SetActive(false);
            }
            else
            {
                Buttons[0].SetActive(false);
                Buttons[1].SetActive(true);
            }
        }

        else if (btn == "Previous")
        {
            count--;

            foreach (var item in price)
            {
                item.SetActive(false);
            }
            if (count > 0)
            {
                price[count - 1].SetActive(true);
            }

            // At index 0 the Buttons[0] pair is chosen without reading PlayerPrefs, unlike the
            // other indices.
            if (count == 0)
            {
                Buttons[0].SetActive(true);
                Buttons[1].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("car" + count) == 1)
            {
                Buttons[0].SetActive(true);
                Buttons[1].SetActive(false);
            }
            else
            {
                Buttons[0].SetActive(false);
                Buttons[1].SetActive(true);
            }
        }
        else if (btn == "Back")
        {
            menus[0].SetActive(true);
            menus[1].SetActive(false);
        }
        else if (btn == "Select")
        {
            // The existing "defaultBanner" is removed before menus[2] opens, then shown again
            // under the same name as a medium rectangle at middle left.
            Admob.Instance().removeBanner("defaultBanner");
            menus[2].SetActive(true);
            menus[1].SetActive(false);
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
        else if (btn == "unlock")
        {
            // Only opens the shop object; nothing here changes ownership or coins.
            shop.SetActive(true);
        }
    }
}
