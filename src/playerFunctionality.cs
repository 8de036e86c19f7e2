/*
 * Swaps the tree object as the tree level changes and picks random leaf spawn points inside a box
 * sized to each level. Start places the inspector-assigned tree at initPos and immediately calls
 * changeTree with treeLevelBehavior.treeLevel. For levels above 0, changeTree destroys the current
 * object and loads a prefab from Resources/TreeGrowth. Each such change also writes
 * UIManagerScript.positionLeaf. changeLeafSpawnArea redraws only that point, and
 * changeNewLeafSpawnArea draws into persistentLeafBehaviour.newLeafPos instead. The static
 * currentObject carries the live tree between calls.
 */
using UnityEngine;

public class playerFunctionality : MonoBehaviour
{
    /// <summary>
    /// changeTree overwrites this for every level from 1 up, so it holds the position of the last
    /// tree placed. At level 3 it becomes (-0.01, 0.08, 0).
    /// </summary>
    public static Vector3 initPos = new Vector3(0.11f, -1.16f, 0f);

    public GameObject treeObject;
    /// <summary>
    /// Static so that the static changeTree can destroy and replace the tree placed by Start.
    /// </summary>
    static GameObject currentObject;

    // Start is called before the first frame update
    void Start()
    {
        // The inspector tree is placed first so changeTree has an object to destroy when the level
        // is above 0. At level 0 this object stays as the tree.
        currentObject = Instantiate(treeObject, initPos, Quaternion.identity);
        changeTree(treeLevelBehavior.treeLevel);
    }

    /// <summary>
    /// Up to level 5 the prefab index is one below the level, so level 3 loads treeLevels_2. Levels
    /// 6 to 12 reuse treeLevels_4 with level 5's position and box, so they look like level 5. Unity
    /// defers Destroy to the end of the frame, so the old and new tree briefly coexist within that
    /// frame.
    /// </summary>
    public static void changeTree(int treeLevel)
    {
        // Level 0 keeps the starting tree, and levels above 12 keep the level 12 tree.
        switch (treeLevel) {
        case 0:
            Debug.Log("Change picture to level: " + treeLevel);
            break;
        case 1:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);
            
            initPos = new Vector3(0.01f, -0.18f, 0f);
            // Resources.Load returns an Object, so the copy is cast with as. This gives null
            // rather than throwing if the asset is not a GameObject.
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_0"), initPos, Quaternion.identity) as GameObject;
            // Level 1 uses the same box as level 0: x from -0.44 to 0.67 and y from -0.11 to
            // 0.965. Random.Range includes both ends for floats.
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);
            break;
        case 2:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(0.02f, -0.08f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_1"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.74f, 0.87f), Random.Range(-0.01f, 1.465f), 0);
            break;
        case 3:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.01f, 0.08f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_2"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.78f, 1.267f), Random.Range(-0.01f, 2.365f), 0);
            break;
        case 4:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(0.32f, 0.53f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_3"), initPos, Quaternion.identity) as GameObject;
            // The boxes grow with the level. Level 4 spans x -1.69 to 2.57 and y 0.36 to 3.55,
            // matching persistentLeafBehaviour's box for the same level.
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-1.69f, 2.57f), Random.Range(0.36f, 3.55f), 0);
            break;
        case 5:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        // Levels 6 to 11 repeat level 5 exactly.
        case 6:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        case 7:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        case 8:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        case 9:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        case 10:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        case 11:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        // Negative levels also fall to this default and get the level 5 tree, position and box.
        case 12:
        default:
            Debug.Log("Change picture to level: " + treeLevel);
            Destroy(currentObject);

            initPos = new Vector3(-0.08f, 1.02f, 0f);
            currentObject = Instantiate(Resources.Load("TreeGrowth/treeLevels_4"), initPos, Quaternion.identity) as GameObject;
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        }
    }

    /// <summary>
    /// Chooses a new random spawn point inside the box for the level; levels from 6 on use the level 5
    /// box, as changeTree gives them the level 5 tree.
    /// </summary>
    public static void changeLeafSpawnArea(int treeLevel){
        switch (treeLevel) {
        // Level 0 draws a point here, unlike changeTree, which leaves positionLeaf unchanged at
        // level 0.
        case 0:
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);
            break;
        case 1:
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);
            break;
        case 2:
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.74f, 0.87f), Random.Range(-0.01f, 1.465f), 0);
            break;
        case 3:
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-0.78f, 1.267f), Random.Range(-0.01f, 2.365f), 0);
            break;
        case 4:
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-1.69f, 2.57f), Random.Range(0.36f, 3.55f), 0);
            break;
        // Levels 5 to 12, negative levels and levels above 12 all draw from the level 5 box: x
        // -3.34 to 2.99 and y 0.96 to 4.265.
        case 5:            
        case 6:
        case 7:
        case 8:
        case 9:
        case 10:
        case 11:
        case 12:
        default:
            UIManagerScript.positionLeaf = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        }
    }

    /// <summary>
    /// Same boxes as changeLeafSpawnArea, but sets the spawn point for newly added leaves.
    /// </summary>
    public static void changeNewLeafSpawnArea(int treeLevel){
        // Only the written field differs from changeLeafSpawnArea. The static written here is
        // shared with persistentLeafBehaviour, so a value set here is replaced by the next
        // populateTreeHitPositions run.
        switch (treeLevel) {
        case 0:
            persistentLeafBehaviour.newLeafPos = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);
            break;
        case 1:
            persistentLeafBehaviour.newLeafPos = new Vector3(Random.Range(-0.44f, 0.67f), Random.Range(-0.11f, 0.965f), 0);
            break;
        case 2:
            persistentLeafBehaviour.newLeafPos = new Vector3(Random.Range(-0.74f, 0.87f), Random.Range(-0.01f, 1.465f), 0);
            break;
        case 3:
            persistentLeafBehaviour.newLeafPos = new Vector3(Random.Range(-0.78f, 1.267f), Random.Range(-0.01f, 2.365f), 0);
            break;
        case 4:
            persistentLeafBehaviour.newLeafPos = new Vector3(Random.Range(-1.69f, 2.57f), Random.Range(0.36f, 3.55f), 0);
            break;
        // Explicit case labels stop at 5 here, but default covers the same levels as in
        // changeLeafSpawnArea.
        case 5:            
        default:
            persistentLeafBehaviour.newLeafPos = new Vector3(Random.Range(-3.34f, 2.99f), Random.Range(0.96f, 4.265f), 0);
            break;
        }
    }
}
