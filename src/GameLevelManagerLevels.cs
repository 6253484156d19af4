using UnityEngine;
using LitJson;

public partial class GameLevelManager
{
    /// <summary>
    /// Reads every layout from Resources/Levels.json. Each level has a time limit in seconds and 14
    /// rows of 22 digits: 0 empty, 1 normal, 2 yellow, 3 orange block. Player-made levels also name
    /// their designer. No level starts unlocked; Start unlocks them from the saved maximum.
    /// </summary>
    void _ImportLevels()
    {
        JsonData data = JsonMapper.ToObject((Resources.Load("Levels") as TextAsset).text);

        levels = new int[levelCount][,];
        levelTimes = new int[levelCount];
        isLevelUnlocked = new bool[levelCount];
        for (var i = 0; i < levelCount; i++)
        {
            levels[i] = _ReadLayout(data["levels"][i], out levelTimes[i]);
        }

        userLevels = new int[userLevelCount][,];
        userLevelTimes = new int[userLevelCount];
        isUserLevelUnlocked = new bool[userLevelCount];
        userLevelDesigners = new string[userLevelCount];
        for (var i = 0; i < userLevelCount; i++)
        {
            userLevels[i] = _ReadLayout(data["userLevels"][i], out userLevelTimes[i]);
            userLevelDesigners[i] = (string)data["userLevels"][i]["designer"];
        }
    }

    int[,] _ReadLayout(JsonData level, out int time)
    {
        time = (int)level["time"];
        int[,] layout = new int[14, 22];
        for (var i = 0; i < 14; i++)
        {
            string row = (string)level["rows"][i];
            for (var j = 0; j < 22; j++)
            {
                layout[i, j] = row[j] - '0';
            }
        }
        return layout;
    }
}
