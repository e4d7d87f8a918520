using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.IO;

/// <summary>
/// Makes sure the selected world's content is on the device before its level loads. Worlds that
/// GameData.xml puts in the build need nothing; the others are downloaded once from the content
/// address, under the downloading popup, and kept in persistentDataPath.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
    public static AssetBundleManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void AssetBundleDownloadSceneCheck()
    {
        if (GlobalVariables.worldsInBuild.Contains(GlobalVariables.selectedWorld) || File.Exists(BundlePath()))
        {
            LoadSelectedLevel();
        }
        else
        {
            StartCoroutine(DownloadWorldContent());
        }
    }

    IEnumerator DownloadWorldContent()
    {
        LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.downloadingPopup);

        UnityWebRequest request = UnityWebRequest.Get(GlobalVariables.contentAddress + BundleName());
        yield return request.SendWebRequest();

        LevelSelectControler.Instance.menuManager.ClosePopUpMenu(LevelSelectControler.Instance.downloadingPopup);

        if (request.result == UnityWebRequest.Result.Success)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(BundlePath(), request.downloadHandler.data);

            LoadSelectedLevel();
        }
        else
        {
            // The level is not started, so the menu takes taps again.
            LevelSelectControler.Instance.menuManager.ShowPopUpMenu(LevelSelectControler.Instance.noInternetPopup);
            LevelSelectControler.Instance.clickBlocker.SetActive(false);
            LevelSelectManager.levelSelectManager.canSelectLevel = true;
        }
    }

    string BundleName()
    {
        return "world" + (GlobalVariables.selectedWorld + 1) + ".bundle";
    }

    string BundlePath()
    {
        return Path.Combine(Application.persistentDataPath, BundleName());
    }

    void LoadSelectedLevel()
    {
        LevelSelectManager.levelSelectManager.StartCoroutine(LevelSelectManager.levelSelectManager.LoadLevelAfterDelay(2.0f));
    }
}
