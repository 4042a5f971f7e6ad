// Stand-in for the carrier billing SDK's component (on the object "YDMMSDK"). No billing service
// is reached: every request is answered unpaid.
using UnityEngine;

public class YDMM : MonoBehaviour
{
	public const string Unpaid = "unpaid";

	public string myResult;

	// The count of the last request.
	public int count { get; private set; }

	public void Billing(string payCode, int count)
	{
		this.count = count;
		myResult = Unpaid;
	}
}
