/*
 * Empty component; UpdateGold looks it up on ScoreWall.
 */
using UnityEngine;

public class LiMeiWall : MonoBehaviour {
	
}
