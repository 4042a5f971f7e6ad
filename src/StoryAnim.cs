/*
 * Public methods each spawn one of three story prefabs at the fixed point (1000, 1000, 1000),
 * keeping the prefab's own rotation.
 */
using UnityEngine;

public class StoryAnim : MonoBehaviour
{
    public GameObject Story2;
    public GameObject Story3;
    public GameObject Story4;
    
    public void PlayStory2Anim()
    {
        Instantiate(Story2, new Vector3(1000f, 1000f, 1000f), Story2.transform.rotation);
    }

    public void PlayStory3Anim()
    {
        Instantiate(Story3, new Vector3(1000f, 1000f, 1000f), Story3.transform.rotation);
    }

    public void PlayStory4Anim()
    {
        Instantiate(Story4, new Vector3(1000f, 1000f, 1000f), Story4.transform.rotation);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
