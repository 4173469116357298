/*
 * Runs the game's scripts with no engine: arguments seed PlayerPrefs, Build is hooked in as the
 * level loader, and level 0 is loaded. Standard input then drives the game, one command a line.
 * load rebuilds a level, send calls a method on an active object's scripts, change presses the
 * car-change button, wait runs one frame and show prints the active objects. Every object sits in
 * GameObject.level in the order it was made. Each load empties that list before Build fills it
 * again, so show lists objects in the order Build makes them.
 */
#region

using System;
using UnityEngine;
using UnityEngine.UI;

#endregion

/// <summary>
/// Plays the Unity host's part: builds each level's objects as its scene would, with the scripts'
/// public fields wired, and feeds the player's input, one command a line from standard input.
/// Its arguments, each KEY=N, are the PlayerPrefs ints that earlier launches saved.
/// </summary>
public static class Program
{
    private static void Main(string[] args)
    {
        foreach (var arg in args)
        {
            // Each argument must be a key, an equals sign and an integer, as in car2=1. An
            // argument with no '=' or a non-integer value makes this or the next line throw before
            // any level loads.
            var pair = arg.Split('=');
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        // The hook must be set before the first load, because LoadLevel calls it directly after
        // emptying the object list. Each later load command reuses it.
        Application.levelLoaded = Build;
        Application.LoadLevel(0);

        string line;
        // The loop and the program end at the end of input. A line whose first word is not a known
        // command is skipped.
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "load")
            {
                Application.LoadLevel(int.Parse(words[1]));
            }
            else if (words[0] == "send")
            {
                float number;
                // The optional fourth word becomes the only argument: a number is passed as a
                // float, anything else as a string, and with no fourth word the method gets no
                // arguments. For example, send chain OnJointBreak 1 passes 1f, send menu
                // onButtonPress Next passes "Next", and send menu AdmobInter passes nothing.
                object value = words.Length < 4 ? null : float.TryParse(words[3], out number) ? number : words[3];
                // Find sees only active objects and takes the first one made with that name. If
                // none matches, it gives null and this call throws.
                GameObject.Find(words[1]).SendMessage(words[2], value);
            }
            else if (words[0] == "change")
            {
                RCC_UIController.ChangeCar();
            }
            else if (words[0] == "wait")
            {
                // wait N is one frame N seconds long, not N seconds of frames. wait 6 runs Start
                // and Update once, moves the clock on 6 s and resumes every coroutine due by then.
                MonoBehaviour.Frame(float.Parse(words[1]));
            }
            else if (words[0] == "show")
            {
                // Objects are listed in the order they were made, and inactive ones are left out.
                foreach (var shown in GameObject.level.FindAll(o => o.activeSelf))
                {
                    Console.WriteLine(Describe(shown));
                }
            }
        }
    }

    /// <summary>
    /// The line is the name, followed in this order by a slider's value, a text's label, a
    /// rigidbody's drag, and the word driving when an enabled car controller is present. For
    /// example, a truck with drag 0.05 and an enabled controller gives truck 0.05 driving.
    /// </summary>
    private static string Describe(GameObject shown)
    {
        var text = shown.name;
        var slider = shown.GetComponent<Slider>();
        var label = shown.GetComponent<Text>();
        var body = shown.GetComponent<Rigidbody>();
        var car = shown.GetComponent<RCC_CarControllerV3>();
        if (slider != null)
        {
            text += " " + slider.value;
        }
        if (label != null)
        {
            text += " " + label.text;
        }
        if (body != null)
        {
            text += " " + body.drag;
        }
        if (car != null && car.enabled)
        {
            text += " driving";
        }
        return text;
    }

    /// <summary>
    /// The GameObject constructor adds the object to the level list, so making it is enough for
    /// Find, show and Frame to see it. Passing false keeps it out of all three.
    /// </summary>
    private static GameObject Make(string name, bool on = true)
    {
        var made = new GameObject(name);
        made.SetActive(on);
        return made;
    }

    /// <summary>
    /// Called from LoadLevel with the list already empty. Levels other than 0, 1 and 2 get no
    /// objects.
    /// </summary>
    private static void Build(int level)
    {
        if (level == 0)
        {
            Make("ads").AddComponent<AdInitialization>();
        }
        else if (level == 1)
        {
            var menu = Make("menu");
            // AddComponent runs Awake at once. So this AudioSource already exists when
            // Carselection's Awake runs, but the fields wired below are still unset at that point.
            // Start, which waits for the first frame, sees them all.
            menu.AddComponent<AudioSource>();
            var selection = menu.AddComponent<Carselection>();
            menu.AddComponent<AdsScript>();
            // Only carMenu starts active. mainMenu and levelMenu stay out of Find, show and frames
            // until something sets them active.
            selection.menus = new[] { Make("mainMenu", false), Make("carMenu"), Make("levelMenu", false) };
            selection.cars = new[] { Make("car0"), Make("car1"), Make("car2"), Make("car3") };
            selection.Buttons = new[] { Make("select"), Make("buy") };
            selection.price = new[] { Make("price1", false), Make("price2", false), Make("price3", false) };
            selection.nextButton = Make("next");
            selection.previousButton = Make("previous");
            selection.shop = Make("shop", false);
            selection.speedSlider = Make("speed").AddComponent<Slider>();
            selection.energySlider = Make("energy").AddComponent<Slider>();
            selection.rechargeSlider = Make("recharge").AddComponent<Slider>();
            selection.accelSlider = Make("accel").AddComponent<Slider>();
            selection.agilitySlider = Make("agility").AddComponent<Slider>();
            selection.CoinsLabel = Make("coins").AddComponent<Text>();
            // The clip's name is what AudioSource.PlayOneShot prints, giving the line sound click.
            selection.clickButton = new AudioClip { name = "click" };
        }
        else if (level == 2)
        {
            var truck = Make("truck");
            truck.AddComponent<Rigidbody>();
            var trailer = Make("trailer");
            trailer.AddComponent<Rigidbody>();
            // The controllers and cars are assigned after CahngeRccControl is added, so its Awake
            // sees Car1, rcc, Car2 and rcc2 unset. All four are set before any frame runs.
            var control = Make("cars").AddComponent<CahngeRccControl>();
            control.Car1 = truck;
            control.rcc = truck.AddComponent<RCC_CarControllerV3>();
            control.Car2 = trailer;
            control.rcc2 = trailer.AddComponent<RCC_CarControllerV3>();
            // These two carry no components; they only put active, named objects in the level
            // list.
            Make("fire1");
            Make("fire2");
            var chain = Make("chain").AddComponent<ChainController>();
            // The three failure objects start inactive, so show leaves them out until they are set
            // active.
            chain.lvlFailed = Make("levelFailed", false);
            chain.failSound = Make("failSound", false);
            chain.tryAgain = Make("tryAgain", false);
        }
    }
}
