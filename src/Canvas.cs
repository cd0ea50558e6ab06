/*
 * Shows a Google Play Games leaderboard summary in a Text field. Start activates Play Games and
 * signs in when the device is online and the GPGS preference is 1. Update then keeps requesting
 * the leaderboard, paced by the static time mark, until a load finishes and sets oneTime.
 * showleaderboard loads the scores, and LoadUsersAndDisplay fetches the matching profiles and
 * builds the static status text that Update copies to the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
public class Canvas : MonoBehaviour {

	public Text leaderBoardData;
	public static string status = string.Empty;
	ILeaderboard LB;
	public static bool oneTime;
	static float time;
	public static bool isConnectedToInternet;
	static bool isAuthenticaed;
	static Canvas instance;
	
	void Start()
	{
		if (instance == null)
			instance = this;
		isConnectedToInternet = false;
		time = 0;
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			isConnectedToInternet = true;
		}
		if (!oneTime && isConnectedToInternet && PlayerPrefs.GetInt("GPGS") == 1)
		{
			PlayGamesPlatform.Activate();
			SignIn();
		}
	}
	void Update()
	{
		isConnectedToInternet = Application.internetReachability != NetworkReachability.NotReachable;
		// Each request sets time to BunnyScript.deltaTime plus 2, so if deltaTime is 10 at a
		// request, the next one waits until it passes 12.
		if (!oneTime && time < BunnyScript.deltaTime && isConnectedToInternet && isAuthenticaed && PlayerPrefs.GetInt("GPGS") == 1)
		{
			ShowLeaderBeardBtn ();
		}
		// The offline and disabled-option messages are assigned after status, so they replace it
		// for that frame.
		leaderBoardData.text = status;
		if (!isConnectedToInternet)
		{
            leaderBoardData.text = "Please Check Your Internet Connection";
		}
		else if (PlayerPrefs.GetInt("GPGS") == 0)
		{
            leaderBoardData.text = "Please Enable Leaderboard Option From Setting Panel";
		}
	}
	public static void ShowLeaderBeardBtn()
	{
		SignIn();
        status = "Wait......";
        instance.ShowLeaderboard();
        time = BunnyScript.deltaTime + 2;
	}
	public static void SignIn()
	{
		Social.localUser.Authenticate((bool success) =>
		{
			isAuthenticaed = success;
		});
	}
	void ShowLeaderboard()
	{
        showleaderboard();
    }
	public static void postScore(int score)
	{
		if (isAuthenticaed)
		{
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) => {
			});
		}
	}
	public void LoadUsersAndDisplay(ILeaderboard lb)
	{
		List<string> userIds = new List<string>();
		IScore[] scores = new IScore[5];
        // Loads at most five all-time public scores centred on the player; the scores array is
        // sized to the same limit of five.
        GooglePlayGames.PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID", GooglePlayGames.BasicApi.LeaderboardStart.PlayerCentered, 5, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, data => {
			for (int i = 0; i < data.Scores.Length; i++) {
				userIds.Add(data.Scores[i].userID);
				scores[i] = data.Scores[i];
			}
			Social.LoadUsers(userIds.ToArray(),(users) => {
				status = string.Empty;
				foreach (IScore score in data.Scores)
				{
					IUserProfile found = findUser(users,score.userID);
					// A score whose user id has no loaded profile shows the raw id between
					// asterisks.
					status += score.formattedValue + " by " + (found != null ? found.userName : "**unk_"+score.userID+"**") + "\n\n";
				}
				// Setting oneTime stops Update from sending further leaderboard requests.
				oneTime = true;

			});
		});
	}
	public void showleaderboard()
	{
		if (Social.localUser.authenticated) {
			Social.CreateLeaderboard();
			LB = PlayGamesPlatform.Instance.CreateLeaderboard();
            LB.id = "YOUR_LEADERBOARD_ID";
			LB.LoadScores(ok => {
				if (ok)
					LoadUsersAndDisplay (LB);
				else
					Debug.Log ("Error retrieving leaderboardi");
			});
		}
	}
	/// <summary>
	/// Linear search by id; returns null when no profile matches.
	/// </summary>
	IUserProfile findUser(IUserProfile[] users, string UserId)
	{
		foreach (IUserProfile user in users)
		{
			if(user.id == UserId)
			{
				return user;
			}
		}
		return null;
	}
}
