/*
 * Switches between a big level's play scene and its story scene. Story_btn goes from LevelPlay_i
 * to Level_Story_i, and Continu_btn goes from Level_Story_i back to LevelPlay_i; both scenes load
 * asynchronously.
 */
using UnityEngine;

public class Story_Btn : MonoBehaviour
{
    public GameObject loading;


    private void OnClick()
    {
        // A loading copy is spawned on every click, even when no name or scene matches and nothing
        // loads.
        Instantiate(loading, loading.transform.position, loading.transform.rotation);
        string name = UICamera.lastHit.transform.name;
        if (name == "Story_btn")
        {
            for (int i = 1; i <= DataManage.biglevelcount; i++)
            {
                if (Application.loadedLevelName == ("LevelPlay_" + i))
                {
                    Application.LoadLevelAsync("Level_Story_" + i);
                    break;
                }
            }
        }
        else if (name == "Continu_btn")
        {
            for (int j = 1; j <= DataManage.biglevelcount; j++)
            {
                if (Application.loadedLevelName == ("Level_Story_" + j))
                {
                    Application.LoadLevelAsync("LevelPlay_" + j);
                    break;
                }
            }
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
