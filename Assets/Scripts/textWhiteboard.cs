/*
 * Runs the story-text screens shown between play sections. Start reads the saved line index, fills
 * a 67-line table in Portuguese or English, and then shows the first screen. Each setNext pauses
 * time, stops the player, fades the black overlay away, shows the current line, advances and saves
 * the index, and glides the text forward. Click fades the overlay back in and hands off to
 * blackboard.FadeBlack, which resumes play; blackboard.showNew calls setNext again at the next
 * area transition. allowBackChange sets a flag that the next setNext uses once.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class textWhiteboard : MonoBehaviour
{
	/// <summary>
	/// Cached from textObject in Awake so that setNext can write each line without looking the
	/// component up again.
	/// </summary>
	TextMesh textToDisplay;

	public GameObject textObject;

	/// <summary>
	/// Index of the next line to show, not the one on screen; it is loaded from and saved to the
	/// "textIndex" key.
	/// </summary>
	public int textID;

	/// <summary>
	/// Overlay whose alpha setNext fades to 0 and Click fades back to 1.
	/// </summary>
	public GameObject blackboard;

	/// <summary>
	/// Container whose local z setNext resets to -500 and then tweens toward the camera.
	/// </summary>
	public GameObject textC;

	/// <summary>
	/// Entries use \n so the TextMesh breaks lines; the same index holds the matching line in both
	/// languages, so a saved index still fits if the system language changes.
	/// </summary>
	public String[] texts;

	/// <summary>
	/// Set by allowBackChange and cleared by setNext after it sends changeTex, so each arming swaps
	/// the background once.
	/// </summary>
	public bool changeBack;

	/// <summary>
	/// Hidden while a text screen shows; blackboard.MoveAway turns it back on.
	/// </summary>
	public GameObject hud;

	public virtual void Awake()
	{
		// Awake runs before any Start, so the TextMesh is ready before the first setNext.
		textToDisplay = textObject.GetComponent<TextMesh>();
		changeBack = false;
	}

	public virtual void Start()
	{
		// Missing key gives 0, so a new player starts at the first line.
		textID = PlayerPrefs.GetInt("textIndex");
		// Must run before setNext, which indexes texts directly.
		setupTexts();
		// Delayed so the other objects' Start methods can run before the first text screen.
		Invoke("setNext", 0.2F);
	}

	/// <summary>
	/// Builds a new array on every call; Start calls it once.
	/// </summary>
	public virtual void setupTexts()
	{
		// Both languages must fill all 67 slots; setNext wraps using texts.Length.
		texts = new String[67];
		// Only Portuguese system language gets Portuguese; every other language falls back to
		// English.
		if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			// Portuguese table; index order must match the English one below.
			texts[0] = "...toda maldita noite \n eu acordo aqui";
			texts[1] = "Ja fazem 17 anos";
			texts[2] = "Estou cansado...";
			texts[3] = "por quê estou \n sempre correndo?";
			texts[4] = "ja vi isso antes";
			texts[5] = "portas e mais portas...";
			texts[6] = "Talvez a próxima...";
			texts[7] = "6207 dias.";
			texts[8] = "Minha perna dói";
			texts[9] = "não consigo parar";
			texts[10] = "estou pelado!";
			texts[11] = "ja estive aqui antes";
			texts[12] = "não, denovo não!";
			texts[13] = "pular, pular, pu...";
			texts[14] = "não escuto som algum";
			texts[15] = "Eu odeio o meu \n trabalho";
			texts[16] = "devia ter achado \n outro melhor ";
			texts[17] = "agora é tarde demais";
			texts[18] = "Quero acordar";
			texts[19] = "Toda noite é a \n mesma coisa...";
			texts[20] = "Algum dia vai acabar?";
			texts[21] = "pelo menos cair \n é gostoso";
			texts[22] = "faz tempo que não \n saio de casa";
			texts[23] = "não quero morrer \n sozinho";
			texts[24] = "não vejo ela já faz tempo";
			texts[25] = "ela não precisa mais de mim";
			texts[26] = "déjà vu";
			texts[27] = "isso parece um filme \n de terror ruim";
			texts[28] = "e se eu fosse pro \n outro lado";
			texts[29] = "por que não consigo \n me controlar?";
			texts[30] = "será que o inferno \n eh assim?";
			texts[31] = "não consigo fechar \n os meus olhos!";
			texts[32] = "pra onde foram \n os meus amigos?";
			texts[33] = "eu já tive algum?";
			texts[34] = "que fim deu o daniel?";
			texts[35] = "pelo menos tenho \n o meu gato";
			texts[36] = "que saudade de beber";
			texts[37] = "faz 7 anos que \n estou sóbrio";
			texts[38] = "nem uma gota sequer";
			texts[39] = "achei que ajudaria \n com os pesadelos";
			texts[40] = "fui num psiquiatra";
			texts[41] = "pra analisar os \n meus sonhos";
			texts[42] = "ele disse que eu \n estava correndo";
			texts[43] = "sério";
			texts[44] = "correndo do meu passado";
			texts[45] = "mas não estamos todos?";
			texts[46] = "são fragmentos das \n minhas memorias";
			texts[47] = "não faz sentido";
			texts[48] = "o que acontece se \n eu pegar todos?";
			texts[49] = "não tenho muito tempo";
			texts[50] = "o relógio nunca para";
			texts[51] = "nunca consegui pegar \n todos";
			texts[52] = "tenho que conseguir \n antes de acordar";
			texts[53] = "do que estou tentando \n me lembrar?";
			texts[54] = "nunca vou conseguir";
			texts[55] = "é impossivel";
			texts[56] = "não vale a pena";
			texts[57] = "desisto";
			texts[58] = "não quero mais \n fazer isso";
			texts[59] = "nunca peguei todos \n a tempo";
			texts[60] = "quem é você?";
			texts[61] = "sim, você";
			texts[62] = "sei que você \n está aí";
			texts[63] = "por quê está  fazendo \n isso comigo?";
			texts[64] = "eu te odeio";
			texts[65] = "eu te odeio!";
			texts[66] = "eu me odeio";
		}
		else
		{
			// English table, used for every system language other than Portuguese.
			texts[0] = "...every damn night \n I wake up here.";
			texts[1] = "17 years it has been";
			texts[2] = "I'm tired...";
			texts[3] = "Why am I always \n running?";
			texts[4] = "I've seen this before";
			texts[5] = "Door after door \n after door...";
			texts[6] = "Maybe the next one...";
			texts[7] = "6207 days.";
			texts[8] = "My legs hurt.";
			texts[9] = "I can't stop!";
			texts[10] = "I'm naked!";
			texts[11] = "I've been here \n already.";
			texts[12] = "No, not again!";
			texts[13] = "Jump, \n then jump again...";
			texts[14] = "There is no sound!";
			texts[15] = "I don't like my job, \n not a bit.";
			texts[16] = "I should have found \n a better one";
			texts[17] = "Too late now.";
			texts[18] = "I want to wake up!";
			texts[19] = "It's the same thing \n every night...";
			texts[20] = "Is it ever gonna end?";
			texts[21] = "At least falling \n feels nice";
			texts[22] = "When was the last \n time I went out?";
			texts[23] = "I don't want \n to die alone";
			texts[24] = "I haven't seen her \n in a longe time";
			texts[25] = "She doesn't need me";
			texts[26] = "déjà vu";
			texts[27] = "This is like \n a bad horror movie";
			texts[28] = "What if I go \n the other way?";
			texts[29] = "Why can't I \n control myself";
			texts[30] = "Is this what hell \n is like?";
			texts[31] = "Make it stop!";
			texts[32] = "Where did all \n my friends go?";
			texts[33] = "Did I ever have \n any?";
			texts[34] = "What ever happened \n to Dany?";
			texts[35] = "At least I have \n my cat";
			texts[36] = "I miss drinking";
			texts[37] = "seven years \n I've been sober";
			texts[38] = "not a single drop";
			texts[39] = "I Thought it would help \n with the nightmares";
			texts[40] = "I went to a shrink";
			texts[41] = "to analyze \n my dreams";
			texts[42] = "he said " + "\n" + "I'm running away";
			texts[43] = "no kidding";
			texts[44] = "running away \n from my past";
			texts[45] = "but aren't we all?";
			texts[46] = "These are pieces \n of my memories";
			texts[47] = "It doesn't \n make sense.";
			texts[48] = "What happens if \n I get them all?";
			texts[49] = "I don't have \n a lot of time";
			texts[50] = "The clock never stops";
			texts[51] = "I never got \n them all in time...";
			texts[52] = "Need to do this \n before I wake up!";
			texts[53] = "What am I \n trying to remember?";
			texts[54] = "I'll never make it";
			texts[55] = "I just can't do this";
			texts[56] = "It isn't worth it";
			texts[57] = "I give up";
			texts[58] = "I don't wanna \n do this anymore";
			texts[59] = "I never got \n them all in time...";
			texts[60] = "Who are you?";
			texts[61] = "Yes, you.";
			texts[62] = "I know \n you are there";
			texts[63] = "Why are you \n doing this to me?";
			texts[64] = "I hate you";
			texts[65] = "I hate you!";
			texts[66] = "I hate myself";
		}
	}

	public virtual void setNext()
	{
		// Hides the HUD and parks the text container at z -500 so it can glide in.
		hud.SetActive(false);
		Vector3 textPos = textC.transform.position;
		textPos.z = -500;
		textC.transform.position = textPos;
		// Wraps to the first line after the last: once textID reaches 67 it goes back to 0.
		if (textID == texts.Length)
		{
			// Example: after texts[66] is shown, textID becomes 67 and is saved; the next call
			// resets it to 0 and shows texts[0].
			textID = 0;
		}
		// Pauses play; every tween here ignores timeScale so the screen still animates.
		Time.timeScale = 0;
		// Clears the player's ativo flag so its Update and FixedUpdate stop moving it; no error is
		// raised if Player has no receiver.
		GameObject.Find("Player").SendMessage("wait", SendMessageOptions.DontRequireReceiver);
		Vector3 pos = this.gameObject.transform.position;
		// Brings this board back from the x -5000 spot where FadeBlack parks it.
		pos.x = -103;
		this.gameObject.transform.position = pos;
		// Fades the black overlay off to reveal the text.
		iTween.FadeTo(this.blackboard, new Hashtable() { { "a", 0 }, { "time", 1 }, { "ignoretimescale", true } });
		// Reads before the increment, so with the wrap above, a saved value from 0 to 67 always
		// gives an index from 0 to 66.
		textToDisplay.text = texts[textID];
		// The saved index is the next line to show, so a restart continues after the one just
		// read.
		textID++;
		// PlayerPrefs keeps the value in memory and writes it to disk on quit or on
		// PlayerPrefs.Save.
		PlayerPrefs.SetInt("textIndex", textID);
		// A pending background swap, armed by allowBackChange, is applied once at this transition.
		if (changeBack)
		{
			// Sent without DontRequireReceiver, so an object named back must exist and have a
			// changeTex method.
			GameObject.Find("back").SendMessage("changeTex");
			changeBack = false;
		}
		// Text drifts from z -500 to -5 over 3 seconds.
		iTween.MoveTo(textC, new Hashtable() { { "z", -5 }, { "time", 3 }, { "ignoretimescale", true }, { "easetype", "linear" }, { "islocal", true } });
	}

	/// <summary>
	/// Several calls before the next setNext still give a single background change.
	/// </summary>
	public virtual void allowBackChange()
	{
		changeBack = true;
	}

	/// <summary>
	/// Reached from button.checkClick, by a raycast hit on this board or by Space or keypad Enter;
	/// play is paused here, so the fade has to ignore timeScale.
	/// </summary>
	public virtual void Click()
	{
		// Fades to black; blackboard.FadeBlack then hides this board and resumes play.
		iTween.FadeTo(this.blackboard, new Hashtable() { { "a", 1 }, { "time", 1 }, { "OnComplete", "FadeBlack" }, { "ignoretimescale", true } });
	}
}
