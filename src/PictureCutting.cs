/*
 * Splits a textured plane into a raw-by-volumn grid of copies at Start. Each copy shows one tile
 * of the texture through texture offset and scale. It is placed over the spot where that tile lay
 * on the original. RositionY_180 mirrors which tile each column shows but keeps the same
 * positions.
 */
using UnityEngine;
public class PictureCutting : MonoBehaviour {

	public enum CutModey
	{
		RositionY_0,
		RositionY_180,
	} 
	public GameObject plane;
	public GameObject planeparent;

	int i;
	int j;
	int k;
	Vector2 space;
	Vector2 fristmappoint;
	float width;
	float height;
	public CutModey cutmodey;
	public float raw = 4.0f;
	public float volumn = 4.0f;

	void Start () 
	{
		CutPicture();
	}
	void Update () 
	{

	}
	void CutPicture()
	{
		// Size in texture pixels times the plane's scale, used as the world extent of the grid.
		width = plane.renderer.material.mainTexture.width * plane.transform.localScale.x;
		height = plane.renderer.material.mainTexture.height * plane.transform.localScale.y;
		space.x = 1f/raw;
		space.y = 1f/volumn;
		// Centre of the top-left tile, for example plane x 0, width 400, raw 4: 0 - 200 + 50 =
		// -150.
		fristmappoint.x = plane.transform.position.x - (width/2) + width * space.x/2;
		fristmappoint.y = plane.transform.position.y + (height/2) - height * space.y/2;
		switch(cutmodey)
		{
		case CutModey.RositionY_0:
			for(i=0;i<volumn;i++)
			{
				for(j=0;j<raw;j++)
				{
					float x = space.x * j;
					// Texture v runs bottom-up while rows fill top-down, so with volumn 4 row 0
					// gets offset 0.75.
					float y = space.y * (volumn - i - 1);
					GameObject go = (GameObject)Instantiate(plane);
					// k is never reset, so the names stay distinct across the whole grid.
					go.name = "Item" + k;
					go.transform.parent = planeparent.transform;

					go.renderer.material.mainTextureOffset = new Vector2(x ,y);
					go.renderer.material.mainTextureScale = new Vector2(1/raw, 1/volumn);
					go.transform.localScale = new Vector3(1/raw * plane.transform.localScale.x, 1/volumn * plane.transform.localScale.y, 1);
					// Every tile is placed at z 10 whatever the original's z.
					go.transform.position = new Vector3(fristmappoint.x + width * space.x * j, fristmappoint.y - height * space.y * i, 10);
					k++;
				}
			}
			break;
		case CutModey.RositionY_180:
			for(i=0;i<volumn;i++)
			{
				for(j=0;j<raw;j++)
				{
					// Column j shows tile raw-j-1, so the left column gets the rightmost slice of
					// the texture.
					float x = space.x * (raw - j - 1);
					float y = space.y * (volumn - i - 1);
					GameObject go = (GameObject)Instantiate(plane);
					go.name = "Item" + k;
					go.transform.parent = planeparent.transform;

					go.renderer.material.mainTextureOffset = new Vector2(x ,y);
					go.renderer.material.mainTextureScale = new Vector2(1/raw, 1/volumn);
					go.transform.localScale = new Vector3(1/raw * plane.transform.localScale.x, 1/volumn * plane.transform.localScale.y, 1);
					go.transform.position = new Vector3(fristmappoint.x + width * space.x * j, fristmappoint.y - height * space.y * i, 10);
					k++;
				}
			}
			break;
		}
	}
}
