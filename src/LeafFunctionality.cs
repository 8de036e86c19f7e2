/*
 * Holds the spawn flags and counters for leaves and fruit, and the helpers that create them.
 * addNewLeaf only raises spawnALeaf or spawnAFruit. A per-frame caller then checks these flags and
 * calls instantiateLeaf or instantiateFruit, which create the object and clear the flag. Leaves
 * are named "leaf" plus a running number and are recorded in persistentLeafBehaviour.theDictionary
 * with their position as text. instantiateFromDictionary rebuilds a leaf from such an entry.
 */
using UnityEngine;
using System;
using System.Globalization;

public class LeafFunctionality : MonoBehaviour 
{
    public static bool spawnALeaf = false;
    public static bool spawnAFruit = false;
    public static int leafSpawnNumber = 0;
    public static int fruitSpawnNumber = 0;

    public GameObject newLeaf;

	// Use this for initialization
	void Start () 
    {
    }

    //generates either a fruit or a leaf: a fruit with a chance of 1/20, otherwise a leaf.
    public static void addNewLeaf()
    {
        // Range(0,20) on ints returns 0 to 19, so matching 5 gives a 1 in 20 chance.
        if (UnityEngine.Random.Range(0,20) == 5)
        {
            spawnFruit();
        }
        else
        {
            spawnLeaf();
        }
    }

    public static void spawnLeaf()
    {
        spawnALeaf = true;
    }

    public static void spawnFruit()
    {
        spawnAFruit = true;
    }

    //creates the vector format to essentially be saved in the dictionary.
    public static string Vector3ToString(Vector3 v)
    {
        // Invariant culture keeps a period as the decimal separator, so commas only split
        // components; (1.5, 2, 0) becomes "1.50000000,2.00000000,0.00000000".
        return string.Format(CultureInfo.InvariantCulture, "{0:0.00000000},{1:0.00000000},{2:0.00000000}", v.x, v.y, v.z);
    }

    //transforms the string format from the dictionary back into a Vector3.
    public static Vector3 Vector3FromString(string s)
    {
        // Expects at least three comma-separated parts in the invariant format written above; any
        // extra parts are ignored.
        string[] arr = s.Split(new string[] { "," }, StringSplitOptions.None);
        return new Vector3(float.Parse(arr[0], CultureInfo.InvariantCulture), float.Parse(arr[1], CultureInfo.InvariantCulture), float.Parse(arr[2], CultureInfo.InvariantCulture));
    }

    public static void instantiateLeaf(GameObject leaf, Vector3 positionLeaf)
    {
        GameObject theLeaf = Instantiate(leaf, positionLeaf, Quaternion.identity);
        theLeaf.name = "leaf" + leafSpawnNumber;
        // The counter is incremented after naming, so a fresh game's first leaf is leaf0.
        leafSpawnNumber++;

        // Dictionary.Add throws on an existing key, so each leaf name must be new.
        persistentLeafBehaviour.theDictionary.Add(theLeaf.transform.name, Vector3ToString(positionLeaf));
        spawnALeaf = false;
    }

    public static GameObject instantiateFruit(GameObject fruit, Vector3 positionLeaf, string fruitType)
    {
        GameObject theFruit = Instantiate(fruit, positionLeaf, Quaternion.identity);
        theFruit.name = fruitType;
        fruitSpawnNumber++;

        spawnAFruit = false;
        return theFruit;
    }

    public static void instantiateFromDictionary(string leafName, Vector3 positionDictionaryLeaf)
    {
        GameObject theLeaf = (GameObject)Instantiate(Resources.Load("Leaf/greenLeafBig3_11"), positionDictionaryLeaf, Quaternion.identity);
        theLeaf.name = leafName;
        // Substring(4) strips the "leaf" prefix, so "leaf7" sets the counter to 8 and the next new
        // leaf becomes leaf8.
        leafSpawnNumber = int.Parse(leafName.Substring(4)) + 1;
        persistentLeafBehaviour.theDictionary.Add(theLeaf.transform.name, Vector3ToString(positionDictionaryLeaf));
    }
}
