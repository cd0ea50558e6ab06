using UnityEngine;
using UnityEngine.UI;

public class UnityAdsPause : MonoBehaviour {

	public UnityAdsPause() 
	{ 
	} //end constructor

	/// <summary>
	/// The start.
	/// </summary>
	void Start() 
	{
	}



	#region Public Methods
	/// <summary>
	/// Empty; calling it shows nothing.
	/// </summary>
	public void ShowAds() 
	{	

} 
	#endregion
} //eof class
