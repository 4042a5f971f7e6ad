/*
 * Holds the public steps of the scripted tutorial: each method plays a named animation on one
 * shadow object, toggles which bowl shadow is shown, or closes a dialog. All five DesDialog
 * methods destroy this object's parent, which removes this object and its siblings along with it.
 */
using UnityEngine;

public class CourseManager : MonoBehaviour {

    public GameObject Shadow_baozi1;
	
	
	
	public GameObject Shadow_mantou1;
	
	public GameObject Shadow_mantou2;
	
	public GameObject Shadow_baozi2;
	
	public GameObject Shadow_x;
	
	public GameObject Shadow_suibowl;
	
	public GameObject Shadow_bowl;
	
	
	
	
	// Use this for initialization
	void Start () {
	
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {

		
	}
	
	public void PlayShadow_baozi1(){

 // Deactivating this object first does not stop the rest of the call, so the animation on the
 // separate Shadow_baozi1 object still starts.
 this.gameObject.active = false;		
		Shadow_baozi1.animation.Play("Shadow_baozi1");
		
		
	}
	
	
	public void PlayShadow_mantou1(){
		
		Shadow_mantou1.animation.Play("Shadow_mantou1");
	}
	
	public void DesDialog1(){
		
		Destroy(transform.parent.gameObject);
	}
	
	
	// 第二部分
	public void PlayShadow_x(){
		
		        Shadow_x.animation.Play("Shadow_x2");
	}
	
	public void PlayShadow_mantou2(){
		// Hides the second baozi shadow before the second mantou shadow animation plays.
		Shadow_baozi2.active = false;
          	Shadow_mantou2.animation.Play("Shadow_mantou2");
		
	}
	
	public void DesDialog2(){
		
		Destroy(transform.parent.gameObject);
	}
	
	/// <summary>
	/// Swaps the intact bowl shadow for the broken one; DisAppearSuiBowl later hides the broken one
	/// without bringing the intact one back.
	/// </summary>
	public void AppearSuiBowl(){
		
		 Shadow_suibowl.active = true;
		 Shadow_bowl.active = false;
	}
	
	public void DisAppearSuiBowl(){
		
		    Shadow_suibowl.active = false;
	}
	
	
	
	public void DesDialog3(){
		
		Destroy(transform.parent.gameObject);
		
	}
	public void DesDialog4(){
				
				Destroy(transform.parent.gameObject);
				
	}
	
	public void DesDialog5(){
		
		
		Destroy(transform.parent.gameObject);
	}
	
}
