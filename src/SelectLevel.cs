/*
 * Turns a click on a stage button into an asynchronous load of that stage's scene. The big level
 * is worked out from the current LevelPlay_i scene name.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
    public GameObject SelectModePlank;
    public GameObject loading;

    private void OnClick()
    {
        string name = UICamera.lastHit.transform.name;
        string loadedLevelName = Application.loadedLevelName;
        for (int i = 1; i <= DataManage.biglevelcount; i++)
        {
            if (loadedLevelName == ("LevelPlay_" + i))
            {
                // Defaults to DataManage.smalllevelcount; levels 1 and 6 use 20 and 17 instead.
                int stageCount = DataManage.smalllevelcount;
				if (i == 1)
				{
					stageCount = 20;
				}
				else if (i == 6)
				{
					stageCount = 17;
				}
                for (int j = 1; j <= stageCount; j++)
                {
					if (name == ("Level_" + j))
					{
						Instantiate(loading, loading.transform.position, loading.transform.rotation);
						// In LevelPlay_6, clicking Level_3 loads Level6_3.
						Application.LoadLevelAsync("Level" + i + "_" + j);
						break;
					}
                }
                break;
            }
        }
        // Runs on every click, matched or not, so the button grows by 0.1 per axis each time.
        transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
