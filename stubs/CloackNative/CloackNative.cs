// Stand-in for the native iOS bridge to Game Center and Facebook, a sign-in service that
// can't be had here: each call prints one line on the player's output saying what it did.
using UnityEngine;

public class CloackNative
{
	public static CloackNative instance = new CloackNative();

	bool signedIn;
	int lastScore;

	public void authenticateLocalUser()
	{
		signedIn = true;
		Engine.Out.WriteLine("CloackNative: signed in to Game Center");
	}

	public int isLogin() => signedIn ? 1 : 0;

	public void reportScore(int score)
	{
		lastScore = score;
		Engine.Out.WriteLine("CloackNative: reported score " + score);
	}

	public void showLeaderboard() => Engine.Out.WriteLine("CloackNative: leaderboard shows " + lastScore);

	public void shareFacebook(string text) => Engine.Out.WriteLine("CloackNative: shared on Facebook:" + text);
}
