/*
 * Keeps three per-game scores in PlayerPrefs, so they persist between sessions until reset. Every
 * change reads the stored value, adjusts it, writes it back, then refreshes the HUD if one exists
 * and logs all three scores. Instance is assigned in Start, so it stays null until this
 * component's Start has run.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager Instance;
	private const int RESET_SCORE = 0;
	private const string GAME_1 = "score_game1";
	private const string GAME_2 = "score_game2";
	private const string GAME_3 = "score_game3";
	// Use this for initialization
	void Start () {
		Instance = this;
	}

	public void resetScores(){
		PlayerPrefs.SetInt (GAME_1, RESET_SCORE);
		PlayerPrefs.SetInt (GAME_2, RESET_SCORE);
		PlayerPrefs.SetInt (GAME_3, RESET_SCORE);
		
		updateUIScoreText (); 
	}

	void updateUIScoreText(){
		if(HUD.Instance) HUD.Instance.updateScore();
		Debug.Log ("SCORES ===Game 1 : " + PlayerPrefs.GetInt (GAME_1, RESET_SCORE) + " ===Game 2 : " + PlayerPrefs.GetInt (GAME_2, RESET_SCORE) + " ===Game 3 : " + PlayerPrefs.GetInt (GAME_3, RESET_SCORE));
	}
	
	/// <summary>
	/// Adds without clamping; the sum wraps on int overflow, since C# arithmetic is unchecked by
	/// default.
	/// </summary>
	public void addScore_game1(int addValue){
		int score = getScore_game1 ();
		score += addValue;
		PlayerPrefs.SetInt (GAME_1, score);
		
		updateUIScoreText (); 
	}
	public void addScore_game2(int addValue){
		int score = getScore_game2 ();
		score += addValue;
		PlayerPrefs.SetInt (GAME_2, score);
		
		updateUIScoreText (); 
	}
	public void addScore_game3(int addValue){
		int score = getScore_game3 ();
		score += addValue;
		PlayerPrefs.SetInt (GAME_3, score);
		
		updateUIScoreText (); 
	}

	/// <summary>
	/// Subtracts with no lower bound, so 5 reduced by 10 is stored as -5.
	/// </summary>
	public void reduceScore_game1(int reduceBy){
		int score = getScore_game1 ();
		score -= reduceBy;
		PlayerPrefs.SetInt (GAME_1, score);
		
		updateUIScoreText (); 
	}
	public void reduceScore_game2(int reduceBy){
		int score = getScore_game2 ();
		score -= reduceBy;
		PlayerPrefs.SetInt (GAME_2, score);
		
		updateUIScoreText (); 
	}
	public void reduceScore_game3(int reduceBy){
		int score = getScore_game3 ();
		score -= reduceBy;
		PlayerPrefs.SetInt (GAME_3, score);
		
		updateUIScoreText (); 
	}

	
	
	/// <summary>
	/// Returns RESET_SCORE, 0, when the key has never been set.
	/// </summary>
	public int getScore_game1(){
		return PlayerPrefs.GetInt (GAME_1, RESET_SCORE);
	}
	public int getScore_game2(){
		return PlayerPrefs.GetInt (GAME_2, RESET_SCORE);
	}
	public int getScore_game3(){
		return PlayerPrefs.GetInt (GAME_3, RESET_SCORE);
	}

}
