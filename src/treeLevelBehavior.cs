/*
 * Turns the count of diary inputs into a tree level and growth requirement, then has
 * playerFunctionality and persistentLeafBehaviour rebuild the tree and leaves to match.
 */
using UnityEngine;

public class treeLevelBehavior : MonoBehaviour
{
    public static int diaryInputs;
    public static int treeLevel;
    public static int growthRequirement;

    public static Vector3 leafGrowArea;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Level: " + treeLevel + ", Inputs: " + diaryInputs + ", Req: " + growthRequirement);
        playerFunctionality.changeTree(treeLevel);
    }

    /// <summary>
    /// Counting and the level check run first, so the new leaf is added after any tree change.
    /// </summary>
    public static void DiaryInput(){
        diaryInputs++;
        checkTreeLevel();
        LeafFunctionality.addNewLeaf();
    }

    static void checkTreeLevel(){
        if(diaryInputs < 1){
            treeLevel = 0;
            growthRequirement = 8;
            playerFunctionality.changeTree(treeLevel);
        }else if(diaryInputs >= 1 && diaryInputs < 4){
            treeLevel = 1;
            growthRequirement = 8;
            leafGrowArea = new Vector3(Random.Range(-0.4f, 0.6f), Random.Range(-0.2f, 0.7f), 0);
            playerFunctionality.changeTree(treeLevel);
        }else if(diaryInputs >= 4 && diaryInputs < 7){
            treeLevel = 2;
            growthRequirement = 8;
            playerFunctionality.changeTree(treeLevel);
            
            // Only the fourth input, the entry into level 2, reorders leaves.
            if(diaryInputs == 4){
                persistentLeafBehaviour.treeHitPositions.Clear();
                persistentLeafBehaviour.populateTreeHitPosList = true;
                persistentLeafBehaviour.reorderLeafPositions();
            }
        }else{
            levelUpTree();
        }
    }

    /// <summary>
    /// A level-up needs diaryInputs to equal the requirement exactly. With inputs arriving one at a
    /// time from level 2, input 8 gives level 3 and requirement 11, then input 11 gives level 4 and
    /// requirement 15.
    /// </summary>
    private static void levelUpTree(){
        if(diaryInputs < growthRequirement){
        }else if(diaryInputs == growthRequirement){
            treeLevel++;
            Debug.Log("Level up! Level " + treeLevel);
            growthRequirement += treeLevel;
            
            
            playerFunctionality.changeTree(treeLevel);
            playerFunctionality.changeLeafSpawnArea(treeLevel);
            // Cleared first because populateTreeHitPositions adds nothing once it holds 10
            // entries.
            persistentLeafBehaviour.treeHitPositions.Clear();
            persistentLeafBehaviour.reorderLeafPositions();
        }
    }
}
