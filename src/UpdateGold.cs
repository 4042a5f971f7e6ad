/*
 * On wake, finds ScoreWall's LiMeiWall component; clicking does nothing.
 */
using UnityEngine;

public class UpdateGold : MonoBehaviour {
	
	private LiMeiWall m_Wall;
	
	private void Awake()
	{
		m_Wall = GameObject.Find("ScoreWall").GetComponent<LiMeiWall>();
	}
	
	private void Start () {
	
	}
	
	private void OnClick()
	{
	
	}
}
