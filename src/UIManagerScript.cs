/*
 * Draws the in-game immediate-mode GUI and acts on flags that other scripts set. The button
 * methods and the close button toggle three panels: diary, multiplayer and unlockables. While any
 * panel is open, TouchCameraControl.touchAvailable is switched off. Start loads saved progress and
 * leaves. OnGUI handles diary submission and an exit button that saves before quitting. It also
 * spawns leaves or fruit when LeafFunctionality raises its flags, placing them at positionLeaf
 * only if a 2D raycast there hits a collider tagged Player.
 */
using UnityEngine;

public class UIManagerScript : MonoBehaviour
{
    /// <summary>
    /// Set by leafClick when a leaf is tapped; OnGUI shows leafQuotes.quote while this is true and
    /// clears it when that quote is pressed.
    /// </summary>
    public static bool showLeafQuote = false;

    private bool showDiaryGUI, showMultiplayerGUI, showUnlockableGUI;

    /// <summary>
    /// One percent of the screen in pixels, by integer division, computed once when the class is
    /// initialised: a 1080 by 1920 screen gives widthPct 10 and heightPct 19, and every rectangle
    /// below is built from these.
    /// </summary>
    private static int heightPct = Screen.height / 100, widthPct = Screen.width / 100;

    //variables used to display the main menu
    private Rect rectMenuSize = new Rect(widthPct * 15, heightPct * 5, Screen.width - widthPct * 30, Screen.height - heightPct * 10);
    /// <summary>
    /// The close button sits near the top right of the menu box; exit sits in the bottom right
    /// corner of the screen.
    /// </summary>
    private Rect close = new Rect(Screen.width - (widthPct * 25), heightPct * 5, widthPct * 10, heightPct * 5);
    private Rect exit = new Rect(Screen.width - (widthPct * 10), Screen.height - (heightPct * 5), widthPct * 10, heightPct * 5);

    //variables used to display the diary menu
    private Rect submitDiaryButton = new Rect((Screen.width / 2) - (widthPct * 20), (Screen.height / 2) + (heightPct * 22), widthPct * 40, heightPct * 10);
    /// <summary>
    /// The four input fields form a two by two grid at 20% and 60% of the width and 20% and 40% of
    /// the height.
    /// </summary>
    private Rect bloodGlucoseTextInputField = new Rect(widthPct * 20, heightPct * 20, widthPct * 22, heightPct * 10);
    private Rect insulinTextInputField = new Rect(widthPct * 60, heightPct * 20, widthPct * 22, heightPct * 10);
    private Rect trainingInputField = new Rect(widthPct * 20, heightPct * 40, widthPct * 22, heightPct * 10);
    private Rect foodTextInputField = new Rect(widthPct * 60, heightPct * 40, widthPct * 22, heightPct * 10);

    private string bloodGlucoseInput = string.Empty, insulinInput = string.Empty, trainingInput = string.Empty, foodInput = string.Empty;
    public GUIStyle diaryStyle, multiplayerStyle, unlockablesStyle, leafQuoteWindowStyle, inputStyle, closeStyle, testingLabelStyle;

    /// <summary>
    /// Picks one of six fruit kinds each time a fruit spawns.
    /// </summary>
    private static int fruitGenerationNumber;
    public GameObject leaf, fruit;
    public Sprite[] fruitSprites;
    /// <summary>
    /// The spawn point for leaves and fruit; OnGUI calls playerFunctionality.changeLeafSpawnArea
    /// just before reading it.
    /// </summary>
    public static Vector3 positionLeaf;
    private Vector3 scale;

    void Awake()
    {
        // Loads every sprite under Leaf/orangeLeafBig; the fruit cases index this array up to 11,
        // so it needs at least 12 sprites.
        fruitSprites = Resources.LoadAll<Sprite>("Leaf/orangeLeafBig");

        scale = new Vector3(.5f, .5f, 0);
        // This scales the object assigned to fruit, which instantiateFruit clones, so each fruit
        // starts at half size in x and y.
        fruit.transform.localScale = scale;
    }

    //load previous persistent data here.
    void Start()
    {
        // Relies on GameControl.control having been set by its Awake, which Unity runs before
        // Start for objects present at scene load.
        GameControl.control.Load();
        persistentLeafBehaviour.loadLeafDictionary();
    }

    /// <summary>
    /// Each panel button toggles its own panel, and opening one closes the other two, so at most
    /// one panel is shown and touch camera control is off exactly while one is open.
    /// </summary>
    public void DiaryButton()
    {
        if(showDiaryGUI)
        {
            showDiaryGUI = false;
            TouchCameraControl.touchAvailable = true;
        }
        else
        {
            showDiaryGUI = true;
            showMultiplayerGUI = false;
            showUnlockableGUI = false;
            TouchCameraControl.touchAvailable = false;
        }        
    }

    public void MultiplayerButton()
    {
        if (showMultiplayerGUI)
        {
            showMultiplayerGUI = false;
            TouchCameraControl.touchAvailable = true;
        }
        else
        {
            showMultiplayerGUI = true;
            showDiaryGUI = false;
            showUnlockableGUI = false;
            TouchCameraControl.touchAvailable = false;
        }        
    }

    public void UnlockableButton()
    {
        if (showUnlockableGUI)
        {
            showUnlockableGUI = false;
            TouchCameraControl.touchAvailable = true;
        }
        else
        {
            showUnlockableGUI = true;
            showDiaryGUI = false;
            showMultiplayerGUI = false;
            TouchCameraControl.touchAvailable = false;
        }        
    }

    /// <summary>
    /// Styles are rebuilt on every OnGUI call, which Unity can make several times per frame, so
    /// changes made elsewhere to these public styles are overwritten here.
    /// </summary>
    void OnGUI()
    {        
        diaryStyle = new GUIStyle(GUI.skin.box);
        multiplayerStyle = new GUIStyle(GUI.skin.box);
        unlockablesStyle = new GUIStyle(GUI.skin.box);

        testingLabelStyle = new GUIStyle(GUI.skin.label);

        leafQuoteWindowStyle = new GUIStyle(GUI.skin.textField);
        leafQuoteWindowStyle.wordWrap = true;
        leafQuoteWindowStyle.fontSize = 50;

        inputStyle = new GUIStyle(GUI.skin.textField);
        inputStyle.fontSize = 50;
        inputStyle.alignment = TextAnchor.MiddleCenter;
        inputStyle.wordWrap = true;

        diaryStyle.fontSize = 120;
        multiplayerStyle.fontSize = 120;
        unlockablesStyle.fontSize = 120;
        testingLabelStyle.fontSize = 50;

        if (showDiaryGUI)
        {
            GUI.Box(rectMenuSize, "Diary", diaryStyle);

            // Each field accepts at most three characters, so entries above 999 cannot be typed.
            bloodGlucoseInput = GUI.TextField(bloodGlucoseTextInputField, bloodGlucoseInput, 3, inputStyle);
            insulinInput = GUI.TextField(insulinTextInputField, insulinInput, 3, inputStyle);
            trainingInput = GUI.TextField(trainingInputField, trainingInput, 3, inputStyle);
            foodInput = GUI.TextField(foodTextInputField, foodInput, 3, inputStyle);

            if (GUI.Button(submitDiaryButton, "Submit"))
            {
                // Exactly one field may be filled per submission, with a whole number. That value is
                // sent as its own record type, and only that field is cleared.
                if(int.TryParse(bloodGlucoseInput, out int glucose) && insulinInput == string.Empty && trainingInput == string.Empty && foodInput == string.Empty)
                {
                    //sends intent to the diary app
                    androidIntentInformationSend.sendIntent2Diary("GlucoseRecord", glucose, "This is Glucose test");
                    // For example, glucose "120" with the others empty sends GlucoseRecord 120,
                    // while glucose "120" plus food "40" falls through to the log below and keeps
                    // both entries.
                    bloodGlucoseInput = string.Empty;
                }
                else if (bloodGlucoseInput == string.Empty && int.TryParse(insulinInput, out int insulin) && trainingInput == string.Empty && foodInput == string.Empty)
                {
                    androidIntentInformationSend.sendIntent2Diary("InsulinRecord", insulin, "This is Insulin test");
                    insulinInput = string.Empty;
                }
                else if (bloodGlucoseInput == string.Empty && insulinInput == string.Empty && int.TryParse(trainingInput, out int training) && foodInput == string.Empty)
                {
                    androidIntentInformationSend.sendIntent2Diary("ActivityRecord", training, "This is activity test");
                    trainingInput = string.Empty;
                }
                else if (bloodGlucoseInput == string.Empty && insulinInput == string.Empty && trainingInput == string.Empty && int.TryParse(foodInput, out int food))
                {
                    androidIntentInformationSend.sendIntent2Diary("CarbRecord", food, "This is food test");
                    foodInput = string.Empty;
                }
                  
                else
                {
                    // Reached when no single field holds a whole number alone, for example when
                    // all fields are empty or two are filled.
                    Debug.Log("Something wrong happened during submission of diary data, maybe no numbers were put in?");
                }

                // Runs after every Submit press, including the failed case above, and the diary
                // panel then closes.
                treeLevelBehavior.DiaryInput();

                showDiaryGUI = false;
                TouchCameraControl.touchAvailable = true;
                Debug.Log("list elements: " + persistentLeafBehaviour.treeHitPositions.Count);
            }
        }

        if (showMultiplayerGUI)
        {
            GUI.Box(rectMenuSize, "Multiplayer", multiplayerStyle);

            GUI.Label(new Rect(widthPct * 20, heightPct * 20, Screen.width - widthPct * 40, heightPct * 30), "The multiplayer functionality is future work, there will not be enough time to implement it.", inputStyle);
        }

        if (showUnlockableGUI)
        {
            GUI.Box(rectMenuSize, "Unlockables", unlockablesStyle);

            GUI.Label(new Rect(widthPct * 20, heightPct * 20, Screen.width - widthPct * 40, heightPct * 30), "This tab should contain general log information which shows what has been unlocked for the day, and the previous days etc.", inputStyle);
        }

        if (showDiaryGUI || showMultiplayerGUI || showUnlockableGUI)
        {
            // Shown only while a panel is open; it closes all three and gives touch control back
            // to the camera.
            if (GUI.Button(close, "X"))
            {
                showDiaryGUI = false;
                showMultiplayerGUI = false;
                showUnlockableGUI = false;
                TouchCameraControl.touchAvailable = true;
            }
        }

        // Level, input count and requirement are drawn only when no panel is open.
        if (!showDiaryGUI && !showMultiplayerGUI && !showUnlockableGUI)
        {
            //extra GUI not to be displayed when the main menu is active...
            GUI.Label(new Rect((Screen.width/3), heightPct * 10, widthPct * 50, heightPct * 20), "Level: " + treeLevelBehavior.treeLevel, testingLabelStyle);
            GUI.Label(new Rect((Screen.width / 3), heightPct * 30, widthPct * 50, heightPct * 20), "Inputs: " + treeLevelBehavior.diaryInputs, testingLabelStyle);
            GUI.Label(new Rect((Screen.width / 3), heightPct * 50, widthPct * 50, heightPct * 20), "Level Requirement: " + treeLevelBehavior.growthRequirement, testingLabelStyle);
        }        

        //exit must be displayed at all times.
        if(GUI.Button(exit, "Exit"))
        {
            // Progress and leaf positions are saved here before Application.Quit, which has no
            // effect when running in the editor.
            GameControl.control.Save();
            persistentLeafBehaviour.saveLeafDictionary();
            Debug.Log("Exiting");
            Application.Quit();
        }

        if (LeafFunctionality.spawnALeaf)
        {
            // The spawn area depends on the tree level; after this call positionLeaf holds the
            // candidate spot.
            playerFunctionality.changeLeafSpawnArea(treeLevelBehavior.treeLevel);

            // A raycast with zero direction acts as a point test, returning whatever collider lies
            // at positionLeaf.
            RaycastHit2D hit = Physics2D.Raycast(positionLeaf, Vector2.zero);
            if(hit.collider != null)
            {
                // If the point misses a Player-tagged collider, spawnALeaf stays true, so a new
                // position is tried on later OnGUI calls until one lands.
                if(hit.collider.tag == "Player")
                {
                    LeafFunctionality.instantiateLeaf(leaf, positionLeaf);                    
                }
            }
        }

        if (LeafFunctionality.spawnAFruit)
        {
            playerFunctionality.changeLeafSpawnArea(treeLevelBehavior.treeLevel);

            RaycastHit2D hit = Physics2D.Raycast(positionLeaf, Vector2.zero);
            if(hit.collider != null)
            {
                // As with leaves, a miss leaves spawnAFruit set, so another position is tried on
                // the next call.
                if(hit.collider.tag == "Player")
                {
                    // Range(0,6) returns 0 to 5, one of the six kinds below.
                    fruitGenerationNumber = Random.Range(0,6);

                    // Cases 0 to 5 cover every value Range(0,6) can return, so exactly one fruit
                    // is made per successful hit.
                    switch(fruitGenerationNumber)
                    {
                        case 0: //"Apple"
                            Debug.Log("Adding Apple");
                            // Each kind uses its own sprite index (2, 3, 4, 6, 9, 11); the kind's
                            // name becomes the object name, which fruitClick later logs when
                            // tapped.
                            LeafFunctionality.instantiateFruit(fruit, positionLeaf, "Apple").GetComponent<SpriteRenderer>().sprite = fruitSprites[2];
                            break;
                        case 1: //"Orange"
                            Debug.Log("Adding Orange");
                            LeafFunctionality.instantiateFruit(fruit, positionLeaf, "Orange").GetComponent<SpriteRenderer>().sprite = fruitSprites[3];
                            break;
                        case 2: //"Pear"
                            Debug.Log("Adding Pear");
                            LeafFunctionality.instantiateFruit(fruit, positionLeaf, "Pear").GetComponent<SpriteRenderer>().sprite = fruitSprites[4];
                            break;
                        case 3: //"Banana"
                            Debug.Log("Adding Banana");
                            LeafFunctionality.instantiateFruit(fruit, positionLeaf, "Banana").GetComponent<SpriteRenderer>().sprite = fruitSprites[6];
                            break;
                        case 4: //"Coconut"
                            Debug.Log("Adding Coconut");
                            LeafFunctionality.instantiateFruit(fruit, positionLeaf, "Coconut").GetComponent<SpriteRenderer>().sprite = fruitSprites[9];
                            break;
                        case 5: //"Grapes"
                            Debug.Log("Adding Grapes");
                            LeafFunctionality.instantiateFruit(fruit, positionLeaf, "Grapes").GetComponent<SpriteRenderer>().sprite = fruitSprites[11];
                            break;
                    }
                }
            }
            
        }

        if (showLeafQuote)
        {
            // The quote is drawn as a wrapped button over the middle of the screen; pressing it
            // hides it.
            if (GUI.Button(new Rect(widthPct * 20, heightPct * 20, Screen.width - widthPct * 40, heightPct * 30), leafQuotes.quote, leafQuoteWindowStyle))
            {
                showLeafQuote = false;
            }
        }
    }
}
