/*
 * Keeps one GameControl alive across scene loads and stores player progress in playerInfo.dat
 * under the persistent data path. Save copies the tree level, diary input count, growth
 * requirement and leaf counter from statics on treeLevelBehavior and LeafFunctionality into a
 * PlayerData. It then writes them as four 32-bit integers. Load reads them back in the same order
 * and pushes them into those same statics. The instance fields level, inputAmount and
 * levelRequirement are not touched by either method.
 */
using UnityEngine;
using System.IO;

public class GameControl : MonoBehaviour
{
    public static GameControl control;
    public int level;
    public int inputAmount;
    public int levelRequirement;

    void Awake()
    {
        // The first instance to wake becomes the shared control and survives scene changes; any
        // later copy, such as one in a reloaded scene, destroys its own GameObject.
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Save()
    {
        // File.Create truncates an existing file, so each save fully replaces the previous one.
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
        BinaryWriter writer = new BinaryWriter(file);

        PlayerData data = new PlayerData();
        data.level = treeLevelBehavior.treeLevel;
        data.inputAmount = treeLevelBehavior.diaryInputs;
        data.levelRequirement = treeLevelBehavior.growthRequirement;
        data.leafSpawnNumber = LeafFunctionality.leafSpawnNumber;
        // The write order here is the file format: Load reads the same four Int32 values in this
        // order, so reordering or adding a field must change both methods.
        writer.Write(data.level);
        writer.Write(data.inputAmount);
        writer.Write(data.levelRequirement);
        writer.Write(data.leafSpawnNumber);
        writer.Flush();
        file.Close();
    }

    public void Load()
    {
        // With no save file present nothing is changed, and the statics keep their current values.
        if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
            BinaryReader reader = new BinaryReader(file);
            PlayerData data = new PlayerData();
            data.level = reader.ReadInt32();
            data.inputAmount = reader.ReadInt32();
            data.levelRequirement = reader.ReadInt32();
            data.leafSpawnNumber = reader.ReadInt32();
            file.Close();

            treeLevelBehavior.treeLevel = data.level;
            treeLevelBehavior.diaryInputs = data.inputAmount;
            treeLevelBehavior.growthRequirement = data.levelRequirement;
            LeafFunctionality.leafSpawnNumber = data.leafSpawnNumber;
        }
    }
}

[System.Serializable]
class PlayerData
{
    public int level;
    public int inputAmount;
    public int levelRequirement;
    public int leafSpawnNumber;
}
