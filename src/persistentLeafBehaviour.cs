/*
 * Stores leaf records as comma-separated lines in a text file under the persistent data path,
 * rebuilds leaves from that file, and picks candidate leaf spots on the tree. loadLeafDictionary
 * reads the file and asks LeafFunctionality to instantiate each leaf. saveLeafDictionary writes
 * the dictionary back and then drops it. reorderLeafPositions saves, reads the file again, resets
 * LeafFunctionality.leafSpawnNumber, refills treeHitPositions and destroys every leaf named in the
 * file. Most state is static, so the dictionary, buffer, newLeafPos and treeHitPositions are
 * shared with other scripts.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class persistentLeafBehaviour : MonoBehaviour
{
    public static GameObject reOrderedLeaf;

    public static Dictionary<string, string> theDictionary;
    string prefix;

    public static bool reorderSpawn = false;
    public static bool populateTreeHitPosList = false;

    /// <summary>
    /// Holds the fields of the line most recently split in loadLeafDictionary.
    /// </summary>
    public static string[] buffer;

    /// <summary>
    /// Written here by populateTreeHitPositions and also by
    /// playerFunctionality.changeNewLeafSpawnArea. After a populate run it holds the last sampled
    /// point, whether that point hit or not.
    /// </summary>
    public static Vector3 newLeafPos;

    /// <summary>
    /// The list is created only in Start, so populateTreeHitPositions and the Clear calls in
    /// treeLevelBehavior need an instance of this component to have started first.
    /// </summary>
    public static List<Vector3> treeHitPositions;

    /// <summary>
    /// Built on each use, as Unity does not allow persistentDataPath to be read while it builds
    /// the component.
    /// </summary>
    static string savedDataPath { get { return Application.persistentDataPath + "/savedLeafData"; } }

    static string dictionaryName = "PersistentDictionaryLeaf.txt";
    static string dictionaryFullName { get { return savedDataPath + "/" + dictionaryName; } }

    /// <summary>
    /// Returns "PlayMode::" while the application is playing and "EditMode::" in the editor.
    /// </summary>
    string checkMode()
    {
        if (Application.isPlaying)
            return "PlayMode::";

        return "EditMode::";
    }
    // Start is called before the first frame update
    void Start()
    {
        treeHitPositions = new List<Vector3>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Samples up to 100 random points in the level's box and keeps those that lie on a collider
    /// tagged Player. Once the list holds 10 entries, the remaining iterations do nothing. Levels
    /// outside 0 to 5 match no case and add nothing. The boxes match playerFunctionality's spawn
    /// areas. For example, level 2 draws x in [-0.74, 0.87] and y in [-0.01, 1.465].
    /// </summary>
    static void populateTreeHitPositions(int treeLevel){
        Debug.Log("Trying to add item to tree hit?");

        for(int i = 0; i < 100; i++){
            if(treeHitPositions.Count < 10){
            switch(treeLevel){
                case 0:
                    newLeafPos = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);

                    Debug.Log("Hello 1" + newLeafPos);
                    // With a zero direction, the cast tests only colliders lying under the sampled
                    // point itself.
                    RaycastHit2D hit0 =  Physics2D.Raycast(newLeafPos, Vector2.zero);

                    if(hit0.collider != null){
                        Debug.Log("Hello 2");
                        if(hit0.collider.tag == "Player"){
                            Debug.Log("ADDING ITEM TO TREEHITPOS!");
                            treeHitPositions.Add(newLeafPos);
                        }
                    }
                    break;
                case 1:
                    newLeafPos = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);
                    
                    Debug.Log("Hello 1" + newLeafPos);
                    RaycastHit2D hit1 =  Physics2D.Raycast(newLeafPos, Vector2.zero);

                    if(hit1.collider != null){
                        Debug.Log("Hello 2");
                        if(hit1.collider.tag == "Player"){
                            Debug.Log("ADDING ITEM TO TREEHITPOS!");
                            treeHitPositions.Add(newLeafPos);
                        }
                    }
                    break;
                case 2:
                    newLeafPos = new Vector3(Random.Range(-0.74f, 0.87f), Random.Range(-0.01f, 1.465f), 0);
                
                    Debug.Log("Hello 1" + newLeafPos);
                    RaycastHit2D hit2 =  Physics2D.Raycast(newLeafPos, Vector2.zero);

                    if(hit2.collider != null){
                        Debug.Log("Hello 2");
                        if(hit2.collider.tag == "Player"){
                            Debug.Log("ADDING ITEM TO TREEHITPOS!");
                            treeHitPositions.Add(newLeafPos);
                        }
                    }
                    break;
                case 3:
                    newLeafPos = new Vector3(Random.Range(-0.78f, 1.267f), Random.Range(-0.01f, 2.365f), 0);
                
                    Debug.Log("Hello 1" + newLeafPos);
                    RaycastHit2D hit3 =  Physics2D.Raycast(newLeafPos, Vector2.zero);

                    if(hit3.collider != null){
                        Debug.Log("Hello 2");
                        if(hit3.collider.tag == "Player"){
                            Debug.Log("ADDING ITEM TO TREEHITPOS!");
                            treeHitPositions.Add(newLeafPos);
                        }
                    }
                    break;
                case 4:
                    newLeafPos = new Vector3(Random.Range(-1.69f, 2.57f), Random.Range(0.36f, 3.55f), 0);

                    Debug.Log("Hello 1" + newLeafPos);
                    RaycastHit2D hit4 =  Physics2D.Raycast(newLeafPos, Vector2.zero);

                    if(hit4.collider != null){
                        Debug.Log("Hello 2");
                        if(hit4.collider.tag == "Player"){
                            Debug.Log("ADDING ITEM TO TREEHITPOS!");
                            treeHitPositions.Add(newLeafPos);
                        }
                    }
                    break;
                case 5:
                    newLeafPos = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
                    
                    Debug.Log("Hello 1" + newLeafPos);
                    RaycastHit2D hit5 =  Physics2D.Raycast(newLeafPos, Vector2.zero);

                    if(hit5.collider != null){
                        Debug.Log("Hello 2");
                        if(hit5.collider.tag == "Player"){
                            Debug.Log("ADDING ITEM TO TREEHITPOS!");
                            treeHitPositions.Add(newLeafPos);
                        }
                    }
                    break;
            }
            }
        }


    }

    /// <summary>
    /// Replaces the dictionary with an empty one and creates the save folder if it is absent. When
    /// the file exists, each line is split on commas: the first field is the leaf name and the next
    /// three are joined as position text. For a line "leaf3,0.2,1.1,0", the text "0.2,1.1,0" goes
    /// to LeafFunctionality.Vector3FromString, and the result goes with "leaf3" to
    /// instantiateFromDictionary.
    /// </summary>
    public static void loadLeafDictionary()
    {
        theDictionary = new Dictionary<string, string>();

        Directory.CreateDirectory(savedDataPath);

        if (File.Exists(dictionaryFullName))
        {
            string[] loadedData = File.ReadAllLines(dictionaryFullName);

            foreach (string loadEntry in loadedData)
            {
                buffer = loadEntry.Split(',');

                // Only a line with exactly two fields is entered into the dictionary, and
                // Dictionary.Add throws on a name already present.
                if (buffer.Length == 2)
                {
                    theDictionary.Add(buffer[0], buffer[1]);
                }

                string spawnPos = buffer[1] + "," + buffer[2] + "," + buffer[3];

                Vector3 spawnPosVector = LeafFunctionality.Vector3FromString(spawnPos);
                LeafFunctionality.instantiateFromDictionary(buffer[0], spawnPosVector);
            }
            Debug.Log(":LOADED DATA from " + dictionaryFullName);
        }
    }

    /// <summary>
    /// Writes one "key,value" line per entry and replaces the whole file. The dictionary is then
    /// set to null whether or not anything was written, so callers must reload or recreate it
    /// before adding entries.
    /// </summary>
    public static void saveLeafDictionary()
    {
        if (theDictionary != null)
        {
            string fileSaveData = string.Empty;

            foreach (KeyValuePair<string, string> entry in theDictionary)
            {
                fileSaveData += entry.Key + "," + entry.Value + "\n";
                Debug.Log("Adding to Dict: " + fileSaveData);
            }
            File.WriteAllText(dictionaryFullName, fileSaveData);

            Debug.Log(":SAVED DATA in " + dictionaryFullName);
        }

        theDictionary = null;
    }

    /// <summary>
    /// Saving first makes the file match the in-memory dictionary before it is read back. The
    /// dictionary is then replaced by an empty one instead of being reloaded. leafSpawnNumber
    /// returns to 0 and treeHitPositions is refilled for the current treeLevelBehavior.treeLevel
    /// before the listed leaves are destroyed.
    /// </summary>
    public static void reorderLeafPositions()
    {  
        saveLeafDictionary();

        theDictionary = new Dictionary<string, string>();

        Directory.CreateDirectory(savedDataPath);

        if (File.Exists(dictionaryFullName)){

            string[] loadedData = File.ReadAllLines(dictionaryFullName);
            LeafFunctionality.leafSpawnNumber = 0;
            populateTreeHitPositions(treeLevelBehavior.treeLevel);

            foreach (string loadEntry in loadedData)
            {
                string[] leafData = loadEntry.Split(',');
                // Each line's first field is used as a GameObject name. GameObject.Find returns
                // the first active object with that name.
                Destroy(GameObject.Find(leafData[0]));
            }
        }
        
    }

    /// <summary>
    /// Returns an empty dictionary's enumerator when the dictionary is null, so a foreach over this
    /// component still works after saveLeafDictionary has cleared it.
    /// </summary>
    public Dictionary<string, string>.Enumerator GetEnumerator()
    {
        if (theDictionary != null)
        {
            return theDictionary.GetEnumerator();
        }
        return new Dictionary<string, string>().GetEnumerator();
    }
}
