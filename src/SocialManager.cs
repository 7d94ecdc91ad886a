/*
 * Connects game events to Google Play Games leaderboards and achievements through the Prime31
 * PlayGameServices plugin. Other scripts reach it through the static instance and pass small
 * integer codes. Each method maps a code to a leaderboard or achievement ID and acts only when the
 * player is signed in. IDs come from the two inspector arrays or from fixed strings, so each array
 * must be filled up to the highest index that a code uses.
 */
using UnityEngine;
using Prime31;
using UnityEngine.UI;

public class SocialManager : MonoBehaviour {

	/// <summary>
	/// Assigned only in Start, so a caller that runs before this component's Start does not reach
	/// this object through it.
	/// </summary>
	public static SocialManager instance;
	/// <summary>
	/// Needs at least four entries, because ShowRank and RankEnd index it from 0 to 3.
	/// </summary>
	public string[] A_Leaderboard;
	/// <summary>
	/// Needs at least fourteen entries, because AchieveEnd maps codes 100 to 113 onto indices 0 to
	/// 13.
	/// </summary>
	public string[] A_Achieve;

	// Use this for initialization
	void Start () {
		instance = this;
	}

	/// <summary>
	/// Opens leaderboard Rn_ (0 to 3) when the player is signed in. Otherwise it only starts
	/// sign-in and shows nothing, so the player has to ask again afterward. Any other value does
	/// nothing.
	/// </summary>
	public void ShowRank(int Rn_){
		switch(Rn_){
		case 0:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.showLeaderboard(A_Leaderboard[0]);
			}else{
				PlayGameServices.authenticate();
			}
			break;
		case 1:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.showLeaderboard(A_Leaderboard [1]);
			}else{
				PlayGameServices.authenticate ();
			}
			break;
		case 2:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.showLeaderboard(A_Leaderboard [2]);
			}else{
				PlayGameServices.authenticate ();
			}
			break;
		case 3:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.showLeaderboard(A_Leaderboard [3]);
			}else{
				PlayGameServices.authenticate ();
			}
			break;
		}
	}


	/// <summary>
	/// RankNum picks the board, and not in index order: 0 goes to board 0, 2 to board 1, 3 to board
	/// 2, and both 1 and 4 go to board 3. Unknown codes and signed-out players submit nothing.
	/// </summary>
	public void RankEnd(int RankNum, int RankScore){
		switch(RankNum){
		case 0:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore (A_Leaderboard [0], RankScore);
			}
			break;
		case 1:
			if (PlayGameServices.isSignedIn()){
				// Code 1 ignores RankScore and submits a value built from the player's abilities
				// instead.
				float[] PS_A_ = DataBaseScript.instance.PlayerAbilityGet();
				// Float division followed by a cast that drops the fraction: if entry 3 is 120 and
				// entry 5 is 1.5, the score is 80.
				int PS_DPS =(int) (PS_A_[3]/PS_A_[5]);
				PlayGameServices.submitScore (A_Leaderboard [3], PS_DPS);
			}
			break;
		case 2:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore (A_Leaderboard [1], RankScore);
			}
			break;
		case 3:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore (A_Leaderboard [2], RankScore);
			}
			break;
		case 4:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.submitScore (A_Leaderboard [3], RankScore);
			}
			break;
		}
	}
	
	/// <summary>
	/// Codes 1 to 4 and 11 to 14 unlock fixed string IDs. Codes 100 to 113 unlock A_Achieve[code -
	/// 100]. Any other code, or a signed-out player, does nothing.
	/// </summary>
	public void AchieveEnd(int AchieveNum){
		switch(AchieveNum){
		case 1:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_1", true);
			}
			break;
		case 2:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_2", true);
			}
			break;
		case 3:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_3", true);
			}
			break;
		case 4:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_4", true);
			}
			break;
		case 11:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_11", true);
			}
			break;
		case 12:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_12", true);
			}
			break;
		case 13:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_13", true);
			}
			break;
		case 14:
			if (PlayGameServices.isSignedIn()){
				PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_14", true);
			}
			break;
		case 100:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[0], true);
			}
			break;
		case 101:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[1], true);
			}
			break;
		case 102:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[2], true);
			}
			break;
		case 103:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[3], true);
			}
			break;
		case 104:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[4], true);
			}
			break;
		case 105:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[5], true);
			}
			break;
		case 106:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[6], true);
			}
			break;
		case 107:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[7], true);
			}
			break;
		case 108:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[8], true);
			}
			break;
		case 109:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[9], true);
			}
			break;
		case 110:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[10], true);
			}
			break;
		case 111:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[11], true);
			}
			break;
		case 112:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[12], true);
			}
			break;
		case 113:
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement (A_Achieve[13], true);
			}
			break;
		}
	}
}
