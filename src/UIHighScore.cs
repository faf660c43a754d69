/*
 * Shows UserInfo.EndlessScore in a TextMesh, clamped at zero, rewriting text only when it changes.
 */
using UnityEngine;

public class UIHighScore : MonoBehaviour {
	private TextMesh text;

	private int lastScore = -1;

	void Awake(){
		text = GetComponent<TextMesh>();
	}

	void Update(){
		int score = UserInfo.EndlessScore;
		if(score < 0){
			score = 0;
		}
		if(lastScore != score){
			lastScore = score;
			this.text.text = lastScore.ToString();
		}
	}
}
