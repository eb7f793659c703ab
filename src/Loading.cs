/*
 * Loads a mission scene asynchronously and drives its progress bar. LoadLevel takes a 1-based
 * level number and copies that mission's task, name and enemy total from info into PlayerPref. It
 * then shows the matching LoadingSlder entry and loads the scene whose build index equals
 * levelname, and Update copies the load progress to that slider each frame. NewAddLoading runs
 * LoadLevel only inside the callback passed to the SDK's Loading call.
 */
using UnityEngine;
using System.Collections;
using SSAA;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    AsyncOperation async;
    bool is_open_scene;
    public AllMissionInfo info;
    void Start()
    {
        is_open_scene = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (is_open_scene)
        {
            PlayerPref.Menu_Loading.value = async.progress;
        }
    }

    IEnumerator LoadScene(int levelname)
    {
        async = Application.LoadLevelAsync(levelname);
        yield return async;
    }

    public void LoadLevel(int levelname)
    {
        print("加载：" + levelname);
        PlayerPref.LevelNo = levelname;
        PlayerPref.MissionNo = levelname;
        PlayerPref.Menu_Loading = GetComponent<MM_manager>().OBLevelselection.LoadingSlder[levelname - 1];
        PlayerPref.MissionTask = info.MissionTask[levelname - 1];
        PlayerPref.MissionName = info.MissionName[levelname - 1];
        PlayerPref.TotalEnemy = info.TotalKillInMission[levelname - 1];
        GetComponent<MM_manager>().OBLevelselection.LoadingSlder[levelname - 1].gameObject.SetActive(true);
        // StartCoroutine runs LoadScene up to its first yield right away, so async is assigned
        // before the next Update reads it.
        is_open_scene = true;
        StartCoroutine(LoadScene(levelname));

        // Level 1 clears IsComeFromMenu; every other level sets it.
        if (levelname == 1)
        {
            PlayerPref.IsComeFromMenu = false;
        }
        else
        {
            PlayerPref.IsComeFromMenu = true;
        }
    }


    public void NewAddLoading(int levelName)
    {
        Singleton<UnityCallSDK>.Instance.Loading(() =>
        {
            LoadLevel(levelName);
        });
    }
}
