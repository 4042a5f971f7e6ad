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
                int num3 = DataManage.smalllevelcount;
				if (i == 1)
				{
					num3 = 20;
				}
				else if (i == 6)
				{
					num3 = 17;
				}
                for (int j = 1; j <= num3; j++)
                {
					if (name == ("Level_" + j))
					{
						Instantiate(loading, loading.transform.position, loading.transform.rotation);
						Application.LoadLevelAsync("Level" + i + "_" + j);
						break;
					}
                }
                break;
            }
        }
        base.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
