/*
 * Screen overlay showing time, score, speed and a damage bar, plus a bonus popup after each park.
 * ScoreManager's timer and score push their updates into SetTimer and SetScore.
 */
using UnityEngine;

public class HUD : Singleton<HUD> {


    public UILabel TimerLabel;
    public UILabel ScoreLabel;
    public UILabel SpeedLabel;
    public UISlider DamageSlider;

    public UILabel bonusScore;
    public UILabel bonusTime;

	public View bonusView;

    public Color colorStart = Color.red;
    public Color colorEnd = Color.green;
    public float duration = 1.0F;

	void Awake () {
		SetTimer(0);
		SetSpeed(0);
		SetScore(0);
    }

	void Start () {
		// The bonus popup starts hidden.
		bonusView.SetVisible(false, true);
	}

    /// <summary>
    /// Takes milliseconds and shows whole seconds; for example, 12600 shows 13.
    /// </summary>
    public void SetTimer(float miliseconds)
    {
        TimerLabel.text = "Time: " + Mathf.Round(miliseconds/1000);
    }

    public void SetScore(int score)
    {
        ScoreLabel.text = "Score: " + score;
    }

	public void SetSpeed(int speed)
    {
		// Negative speeds are shown as positive.
		speed = Mathf.Abs(speed);
        SpeedLabel.text = "Speed: " + speed;
    }

	public void SetDamage(float life)
    {
		// life is clamped to the range 0 to 1. The bar's colour runs from colorStart at 0 to
		// colorEnd at 1, so 0.5 gives the midpoint.
		life = Mathf.Clamp(life, 0, 1);
		DamageSlider.sliderValue = life;
        
        DamageSlider.foreground.GetComponent<UISprite>().color = Color.Lerp(colorStart, colorEnd, life);
    }

	public void ShowParkScore (int score, int time) {
		bonusScore.text = score.ToString();
		bonusTime.text = time.ToString();
		ViewSwitcher.ShowView(bonusView);
	}

	public void HideParkScore () {
		bonusView.SetVisible(false, true);
	}

	void AssignGOIfNUll (GameObject go, string name) {
	}

	public void Show(){
		ViewSwitcher.ShowView(this);
	}
}
