/*
 * On click, asks the YDMM component on the scene object "YDMMSDK" to bill, passing a quantity
 * chosen by m_BuyState (1, 2 or 4). It then sets exactly one of the static flags isPay1 to isPay3
 * to mark which option was requested. The flag is set right after Billing returns, with no check
 * of its result. BillingText copies myResult into result.
 */
using UnityEngine;

public class BuyGolds : MonoBehaviour {
	
	public enum BuyState
	{
		One,
		Two,
		Three,
	}
	
	public static bool isPay1=false;
	public static bool isPay2=false;
	public static bool isPay3=false;
	
	private AppStore AppStore;
	public GameObject buyfail;
	public GameObject paymoneywaitting;
	
	private string result = null;
	
	private GameObject YDMMSDK;
	private YDMM myYDMM;
	

	private void Awake()
	{
		YDMMSDK = GameObject.Find("YDMMSDK");
		myYDMM = YDMMSDK.GetComponent<YDMM>();
	}
	
	public void BillingText()
	{
		myYDMM.Billing("YOUR_PAYCODE",1);
		result = myYDMM.myResult;
	}
	
	private void Start () {
	
		
	}
	
	public BuyState m_BuyState;
	
	private void OnClick()
	{
		switch(m_BuyState)
		{
			case BuyState.One:
				myYDMM.Billing("YOUR_PAYCODE",1);
				
				isPay1 = true;
				isPay2 = false;
				isPay3 = false;
				break;
			case BuyState.Two:
				myYDMM.Billing("YOUR_PAYCODE",2);
				
				isPay1 = false;
				isPay2 = true;
				isPay3 = false;
				break;
			case BuyState.Three:
				myYDMM.Billing("YOUR_PAYCODE",4);
				
				isPay1 = false;
				isPay2 = false;
				isPay3 = true;
				break;
			default:
			break;
		}
	}
}
