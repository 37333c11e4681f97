/*
 * Builds localized score-sharing messages and sends them to the Twitter web intent or to the
 * SocialFeatures Facebook share, unlocking an achievement for each. Every text array is indexed by
 * DatosImportantes.idioma, with English at 0 and Spanish at 1, so that value must stay 0 or 1.
 */
using UnityEngine;

public class SocialShare : MonoBehaviour {

	string[] tweetActualLang = {"en","es"};

	/// <summary>
	/// The score is placed between tweetText1 and tweetText2 to form one sentence.
	/// </summary>
	string[] tweetText1 = {"I reached the Valhalla! Check out my score in #Gjallarhorn: ", "¡He llegado al Valhalla! Mira mi puntuación en #Gjallarhorn: "};
	string[] tweetText2 = {" the awesome Back and Slash #LD34 game from @nowandstudios.", " el increible juego Back and Slash de @nowandstudios. #LD34"};

	string fbWeb    = "http://www.nowandstudios.example";
	string fbPicture = "http://www.nowandstudios.example/wp-content/uploads/2016/01/banner.png";
	string[] fbTitle = {"New Score! ", "¡Nueva puntuación! "};
	string[] fbCaption = {"I reached the Valhalla!", "¡He llegado al Valhalla!"};
	string[] fbDescription = {"Check out Gjallarhorn, the awesome Back and Slash game from DalleFen Studios.", "Echa un ojo a Gjallarhorn, el increible juego Back and Slash de @nowandstudios."};

	private string ReplaceSpace(string val) {
		return val.Replace(" ", "%20");
	}

	public void shareTwitter() {
		string url = "http://twitter.com/intent/tweet";
		
		// set language
		string tweetLang = tweetActualLang[DatosImportantes.idioma];
		
		// set text
		string text = tweetText1[DatosImportantes.idioma] + DatosImportantes.scoreTotal + tweetText2[DatosImportantes.idioma];
		
		// Text and language are URL-escaped, so spaces, accents and the # sign arrive intact as
		// query values.
		string urlFinal = url + "?text=" + WWW.EscapeURL(text) + "&lang=" + WWW.EscapeURL(tweetLang);
		
		Application.OpenURL(urlFinal);

		// The achievement is unlocked as soon as the intent page opens, whether or not the tweet
		// is posted.
		CylaLio.SocialFeatures.unlockAchievement(10);
    }
 
    public void shareFacebook() {
		// Only the title carries the score; the caption and description are fixed per language.
		string title = fbTitle[DatosImportantes.idioma] + DatosImportantes.scoreTotal;
		string caption = fbCaption[DatosImportantes.idioma];
		string description = fbDescription[DatosImportantes.idioma];
		
		CylaLio.SocialFeatures.shareScoreFB(fbWeb, title, caption, description, fbPicture);

		CylaLio.SocialFeatures.unlockAchievement(9);
    }
}
