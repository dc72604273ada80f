/*
 * Drives the spinning centre of each level and the menu flow around it. Update turns the object by
 * OrtaHiz degrees around z each frame while the static flag dön is true. LevelIslemleri sets
 * OrtaHiz from the scene name at Start, either as a constant or through a looping coroutine. Balls
 * tagged "alltops" that touch the centre are pinned to it, and Top1 and top_arkaplan end a round
 * by setting dön and kirmiziArkaplan. An empty ToplarDiziYukariTasi stack with no failure saves
 * the next level under "seviyeAdi" and returns to "MainMenu". A failure returns there without
 * saving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine.UI;

public class OrtaDonen : MonoBehaviour {

	public Transform ortamerkez;
	public Camera AnaKamera;
	public Text ensonLevelİsmi;
	public Text Tamamlandi;
	public Text Basarisiz;
	public Text YuklenenLevelAdi;
	public AudioClip butonClick;
	public AudioClip TopClick;
	public AudioClip FailSes;
	public AudioClip LevelUpses;
	public Button oynaButonu;
    public Transform ToplarDiziYukariTasi;
    /// <summary>
    /// Degrees turned per frame, not scaled by time, so the turn speed follows the frame rate; the
    /// sign picks the direction.
    /// </summary>
    public float OrtaHiz = 3f;
    /// <summary>
    /// One-shot guard for ToplariTasi; BekleVeTasi sets it back to 1 after 0.1 s.
    /// </summary>
    public int sayi = 1;
    public string enSonlevelString = string.Empty;
    /// <summary>
    /// Lets ClickTusu move the stack once per press; LateUpdate sets it back to 1 on mouse-up or
    /// UpArrow release.
    /// </summary>
    public int clickDon = 1;
    /// <summary>
    /// Makes BekleYesilAc raise the level only once per scene load, even though Update starts that
    /// coroutine again on later frames.
    /// </summary>
    public int artirmaSayisi = 1;
    public int BaslangicSifirla;
    /// <summary>
    /// Last reached level, mirrored from PlayerPrefs "seviyeAdi"; LateUpdate lifts 0 (the value
    /// when nothing is saved) to 1.
    /// </summary>
    public int ensonSayiLevel = 1;
    /// <summary>
    /// Static, so it keeps its value across scene loads; it gates the main touch area that starts
    /// the game.
    /// </summary>
    public static bool MenuMultitusu = true;
    public static bool atesEdebilme = true;
    public GUITexture MultiSingleTouch;
    public GUITexture mainTouch;
    public float localscale;
    /// <summary>
    /// Static failure flag set by other scripts; Start clears it because a static value outlives
    /// the previous scene.
    /// </summary>
    public static bool kirmiziArkaplan = false;
    public static bool dön = true;
    /// <summary>
    /// sayi1 and sayi2 make the level-up and fail sounds play once, though their coroutines are
    /// started on many frames.
    /// </summary>
    public int sayi1 = 1;
    public int sayi2 = 1;


    /// <summary>
    /// A touch that begins on mainTouch starts the saved level while MenuMultitusu is true, and one
    /// on MultiSingleTouch pushes the ball stack like UpArrow.
    /// </summary>
    void OnGUI()
    {
        foreach (Touch touch in Input.touches)
        {
            if (MenuMultitusu && touch.phase == TouchPhase.Began && mainTouch.HitTest(touch.position))
            {
                oyunuBaslat();
                audio.PlayOneShot(butonClick);

            }
        }


        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && MultiSingleTouch.HitTest(touch.position))
            {
                ClickTusu();
            }
        }
   

    }

    void Start()
    {
        ensonSayiLevel = PlayerPrefs.GetInt("seviyeAdi");
        BaslangicSifirla = PlayerPrefs.GetInt("sifirlaulen");
        // In the menu the in-level touch area is switched off so only the start touch reacts.
        if (Application.loadedLevelName == "MainMenu")
        {
            ensonSayiLevel = PlayerPrefs.GetInt("seviyeAdi");
            MultiSingleTouch.active = false;

        }
        LevelIslemleri();
        YuklenenLevelAdi.enabled = true;
        Basarisiz.enabled = false;
        Tamamlandi.enabled = false;
        // Both static flags are reset here because they keep their last values from the previous
        // scene.
        kirmiziArkaplan = false;
        ToplarDiziYukariTasi.gameObject.active = true;
        dön = true;
    }
    /// <summary>
    /// With sayi at 1 this moves the stack up exactly one unit, then nothing until BekleVeTasi sets
    /// sayi again.
    /// </summary>
    void ToplariTasi()
    {
        while (sayi > 0)
        {
            sayi--;
            ToplarDiziYukariTasi.transform.Translate(0, 1, 0);
        }
    }

    /// <summary>
    /// LateUpdate calls this every frame while UpArrow is held, but clickDon allows one click sound
    /// and one step per press.
    /// </summary>
    public void ClickTusu()
    {
        while (clickDon > 0)
        {
            audio.PlayOneShot(TopClick);
            ToplarDiziYukariTasi.transform.Translate(0, 1, 0);
            clickDon--;
        }

    }

    /// <summary>
    /// A ball that reaches the centre gets its Top1 enabled, which starts its line and overlap
    /// check. It is snapped below the centre at y -1.65 and parented to ortamerkez so it turns with
    /// it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D carpan)
    {
        if (carpan.gameObject.tag == "alltops")
        {
            carpan.gameObject.GetComponent<Top1>().enabled = true;
            carpan.gameObject.transform.position = new Vector3(transform.position.x ,-1.65f, transform.position.z); 
            carpan.transform.parent = ortamerkez.transform;
        }

    }

    IEnumerator BekleVeTasi()
    {
        yield return new WaitForSeconds(0.1f);
        sayi = 1;
    }

    /// <summary>
    /// Reloads the current scene by index, which also resets every non-static field.
    /// </summary>
    public void YenidenBasla()
    {
        audio.PlayOneShot(butonClick);
        Application.LoadLevel(Application.loadedLevel);
    }



    /// <summary>
    /// Success sequence: green background and sound, then the level is saved once. For example, a
    /// saved 7 becomes 8 and stays 8 when later frames start this again. After 0.5 s Tamamlandi is
    /// shown and the centre grows one step, then after 1.3 s the menu loads.
    /// </summary>
    IEnumerator BekleYesilAc()
    {
        AnaKamera.backgroundColor = new Color(0, 255, 0);
        levelUpses();
        while (artirmaSayisi > 0)
        {
            artirmaSayisi--;
            ensonSayiLevel++;
            YuklenenLevelAdi.active = false;
            // The value is written and read back so ensonSayiLevel matches what is stored.
            PlayerPrefs.SetInt("seviyeAdi", ensonSayiLevel);
            ensonSayiLevel = PlayerPrefs.GetInt("seviyeAdi");
        }
        yield return new WaitForSeconds(0.5f);
        Tamamlandi.enabled = true;
        Basarisiz.enabled = false;
        YuklenenLevelAdi.enabled = false;

        // The growth step is four times that frame's delta time per axis, for example about 0.067
        // at 60 fps, and it is added only while the x scale is at most 1.9.
        if (transform.localScale.x <= 1.9f)
        {
            gameObject.transform.localScale += new Vector3(Time.deltaTime * 4f, Time.deltaTime * 4f, Time.deltaTime * 4f);
        }

        yield return new WaitForSeconds(1.3f);
        Application.LoadLevel("MainMenu");
        ensonSayiLevel = PlayerPrefs.GetInt("seviyeAdi");
    }

    /// <summary>
    /// Each cycle lasts 3.5 s and ends by starting a fresh copy. The first 1.5 s of every later
    /// cycle therefore runs at 2.5, and the first run at the field's initial value.
    /// </summary>
    IEnumerator DaireHareketlerilevel19()
    {

        yield return new WaitForSeconds(1.5f);
        OrtaHiz = 0.2f;
        yield return new WaitForSeconds(1f);
        OrtaHiz = 1.5f;
        yield return new WaitForSeconds(1f);
        OrtaHiz = 2.5f;
        StartCoroutine(DaireHareketlerilevel19());
    }

    /// <summary>
    /// Ramps from 0.2 up to 1.8 and holds it 3.3 s, then ramps down to 0.08 and mirrors the same in
    /// reverse. It ends with a 0.3 s burst at -4 before restarting, so that burst also covers the
    /// next cycle's first 0.3 s wait.
    /// </summary>
    IEnumerator DaireHareketYeni35plus()
    {
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.2f;
        yield return new WaitForSeconds(1.3f);
        OrtaHiz = 0.4f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.8f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 1.2f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 1.5f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 1.8f;
        yield return new WaitForSeconds(3.3f);
        OrtaHiz = 1.5f;
        yield return new WaitForSeconds(1.3f);
        OrtaHiz = 1.2f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.8f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.4f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.2f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.08f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -0.2f;
        yield return new WaitForSeconds(1.3f);
        OrtaHiz = -0.4f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -0.8f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -1.2f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -1.5f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -1.8f;
        yield return new WaitForSeconds(3.3f);
        OrtaHiz = -1.5f;
        yield return new WaitForSeconds(1.3f);
        OrtaHiz = -1.2f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -0.8f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -0.4f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = -0.2f;
        yield return new WaitForSeconds(2f);
        OrtaHiz = -4f;
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(DaireHareketYeni35plus());
    }

    /// <summary>
    /// A 4.6 s loop: slow reverse at -0.5 for 2 s, -1.1 for 1.1 s, then a fast forward spin at 5
    /// for 1.5 s.
    /// </summary>
    IEnumerator Dairetwist()
    {
        OrtaHiz = -0.5f;
        yield return new WaitForSeconds(2f);
        OrtaHiz = -1.1f;
        yield return new WaitForSeconds(1.1f);
        OrtaHiz = 5f;
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(Dairetwist());
    }




    /// <summary>
    /// After a 1.5 s slow phase the speed climbs from 0.5 to 2 in 0.3 s steps. Because the restart
    /// first waits 0.3 s, speed 2 lasts only that long before dropping back to 0.2.
    /// </summary>
    IEnumerator DaireHareketlerilevel20plus()
    {

        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.2f;
        yield return new WaitForSeconds(1.5f);
        OrtaHiz = 0.5f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 0.9f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 1.2f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 1.5f;
        yield return new WaitForSeconds(0.3f);
        OrtaHiz = 2f;
        StartCoroutine(DaireHareketlerilevel20plus());
    }

    /// <summary>
    /// Alternates 0.5 for 0.5 s and 1 for 1 s; the last assignment of 1 is followed at once by the
    /// restart setting 0.5 again.
    /// </summary>
    IEnumerator DaireDonDur()
    {
        OrtaHiz = 0.5f;
        yield return new WaitForSeconds(0.5f);
        OrtaHiz = 1f;
        yield return new WaitForSeconds(1f);
        OrtaHiz = 0.5f;
        yield return new WaitForSeconds(0.5f);
        OrtaHiz = 1f;
        yield return new WaitForSeconds(1f);
        OrtaHiz = 0.5f;
        yield return new WaitForSeconds(0.5f);
        OrtaHiz = 1f;
        yield return new WaitForSeconds(1f);
        OrtaHiz = 0.5f;
        yield return new WaitForSeconds(0.5f);
        OrtaHiz = 1f;
        StartCoroutine(DaireDonDur());

    }


    /// <summary>
    /// Swaps direction every 3.3 s between -1.5 and 1.5; the very first 3.3 s use whatever OrtaHiz
    /// held before.
    /// </summary>
    IEnumerator DaireHareketleri()
    {
        yield return new WaitForSeconds(3.3f);
        OrtaHiz = -1.5f;
        yield return new WaitForSeconds(3.3f);
        OrtaHiz = 1.5f;
        StartCoroutine(DaireHareketleri());
    }

    /// <summary>
    /// A 4.7 s loop: 2.2 s at the current speed, -0.5 for 2.5 s, then 1.9 until the next switch.
    /// </summary>
    IEnumerator dairebiileriBigeri()
    {
        yield return new WaitForSeconds(2.2f);
        OrtaHiz = -0.5f;
        yield return new WaitForSeconds(2.5f);
        OrtaHiz = 1.9f;
        StartCoroutine(dairebiileriBigeri());
    }





    /// <summary>
    /// Scene names "1" to "50" get either a fixed speed or one looping pattern. Any other name,
    /// "MainMenu" included, keeps the field's initial OrtaHiz.
    /// </summary>
    void LevelIslemleri()
    {
        switch (Application.loadedLevelName)
        {
            case "1":
                OrtaHiz = 0.8f;
                break;

            case "2":
                OrtaHiz = 0.9f;
                break;

            case "3":
                OrtaHiz = 1f;
                break;

            case "4":
                OrtaHiz = 1.1f;
                break;

            case "5":
                OrtaHiz = 1.2f;
                break;

            case "6":
                OrtaHiz = -1.3f;
                break;

            case "7":
                OrtaHiz = 1.4f;
                break;

            case "8":
                OrtaHiz = -1.5f;
                break;


            case "9":
                OrtaHiz = 1f;
                break;

            case "10":
                OrtaHiz = -1.3f;
                break;

            case "11":
                OrtaHiz = -1.5f;
                break;


            case "12":
                OrtaHiz = -1.2f;
                break;

            case "13":
                OrtaHiz = 1.2f;
                break;

            case "14":
                OrtaHiz = 2.5f;
                break;

            case "15":
                OrtaHiz = -2.5f;
                break;

            case "16":
                OrtaHiz = 1.8f;
                break;

            case "17":
                OrtaHiz = -1.8f;
                break;



            case "18":
                StartCoroutine(DaireHareketleri());
                break;

            case "19":
                StartCoroutine(DaireHareketlerilevel19());
                break;

            case "20":
                StartCoroutine(DaireHareketleri());
                break;

            case "21":
                StartCoroutine(DaireHareketlerilevel20plus());
                break;

            case "22":
                StartCoroutine(DaireHareketlerilevel19());
                break;

            case "23":
                OrtaHiz = 2f;
                break;

            case "24":
                OrtaHiz = 1.3f;
                break;

            case "25":
                OrtaHiz = 2.6f;
                break;


            case "26":
                StartCoroutine(DaireHareketlerilevel20plus());
                break;


            case "27":
                StartCoroutine(DaireHareketlerilevel20plus());
                break;

            case "28":
                OrtaHiz = 2.3f;
                break;


            case "29":
                StartCoroutine(dairebiileriBigeri());
                break;


            case "30":
                StartCoroutine(dairebiileriBigeri());
                break;


            case "31":
                StartCoroutine(DaireHareketleri());
                break;

            case "32":
                OrtaHiz = 2f;
                break;

            case "33":
                OrtaHiz = -2.3f;
                break;

            case "34":
                StartCoroutine(DaireHareketlerilevel20plus());
                break;

            case "35":
                StartCoroutine(DaireHareketYeni35plus());
                break;

            case "36":
                StartCoroutine(dairebiileriBigeri());
                break;

            case "37":
                StartCoroutine(DaireHareketYeni35plus());

                break;
            case "38":
                StartCoroutine(Dairetwist());
                break;

            case "39":
                StartCoroutine(DaireDonDur());
                break;

            case "40":
                OrtaHiz = -1f;
                break;


            case "41":
                OrtaHiz = -1f;
                break;

            case "42":
                StartCoroutine(DaireHareketYeni35plus());
                

                break;

            case "43":
                OrtaHiz = 2.8f;
                break;

            case "44":
                OrtaHiz = -2.8f;
                break;

            case "45":
                StartCoroutine(DaireDonDur());
                break;


            case "46":
                StartCoroutine(DaireHareketYeni35plus());
                break;


            case "47":
                OrtaHiz = 1.05f;
                break;


            case "48":
                OrtaHiz = -1.5f;
                break;

            case "49":
                StartCoroutine(dairebiileriBigeri());
                break;

            case "50":
                StartCoroutine(Dairetwist());
                break;


        }
    }



    public void OyVerURL()
    {
        audio.PlayOneShot(butonClick);
        // Opens the game's store page with the platform's URL handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.GalvaLor.BallsRgb");
    }

    /// <summary>
    /// Resets saved progress to level 1 and reloads the current scene.
    /// </summary>
    public void Biryap()
    {
        audio.PlayOneShot(butonClick);
        MenuMultitusu = true;
        PlayerPrefs.SetInt("seviyeAdi", 1);
        ensonSayiLevel = PlayerPrefs.GetInt("seviyeAdi");
        Application.LoadLevel(Application.loadedLevelName);
    }

    /// <summary>
    /// Stores both the level number and the current scene name.
    /// </summary>
    void SeviyeyiKayitAl()
    {
        PlayerPrefs.SetInt("seviyeAdi", ensonSayiLevel);
        ensonSayiLevel = PlayerPrefs.GetInt("seviyeAdi");
        PlayerPrefs.SetString("enSonlevelString", Application.loadedLevelName);
        enSonlevelString = PlayerPrefs.GetString("enSonlevelString");
    }


    /// <summary>
    /// Loads the scene named after the level number, since LateUpdate rewrites enSonlevelString
    /// every frame; for example, level 12 loads scene "12".
    /// </summary>
    public void oyunuBaslat()
    {
        Application.LoadLevel(enSonlevelString);
    }


    void LevelSayiYukselt()
    {

    }
    /// <summary>
    /// Runs after Update each frame, so the texts set here are the ones shown.
    /// </summary>
    void LateUpdate()
    {
        //Seviye Sıfırla
        if (ensonSayiLevel == 0)
        {
            ensonSayiLevel = 1;
        }

        //MainMenu de Escape normal Oyunlar da Menüye dönme
        if (Application.loadedLevelName == "MainMenu")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("MainMenu");
            }
        }

        // Releasing the mouse lets ClickTusu move the stack again.
        if (Input.GetMouseButtonUp(0))
        {
            clickDon = 1;
        }


        if (Input.GetKey(KeyCode.S))
        {
            BaslangicSifirla = 20;
            // S stores 20 under "sifirlaulen" and reads it back into BaslangicSifirla.
            PlayerPrefs.SetInt("sifirlaulen", 20);
            BaslangicSifirla = PlayerPrefs.GetInt("sifirlaulen");
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            ClickTusu();

        }

        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            clickDon = 1;
        }

 

        // The round trip through text always parses back to the same number; the string feeds the
        // menu label and oyunuBaslat's scene name.
        enSonlevelString = ensonSayiLevel.ToString();
        int.TryParse(enSonlevelString, out ensonSayiLevel);
        ensonLevelİsmi.text = "Seviye " + enSonlevelString;
        // This overrides the scene name Update wrote earlier in the same frame, so the label shows
        // the saved level number.
        YuklenenLevelAdi.text = enSonlevelString;
    }

    void levelUpses()
    {
        while (sayi1 > 0)
        {
            sayi1--;
            audio.PlayOneShot(LevelUpses);
        }
    }

    void levelfailses()
    {
        while (sayi2 > 0)
        {
            sayi2--;
            audio.PlayOneShot(FailSes);
        }
    }

    /// <summary>
    /// Failure sequence: red background, fail sound, and after 0.5 s the Basarisiz text and one
    /// growth step. After 1 s more it loads the menu, with nothing saved, so the level is replayed
    /// next time.
    /// </summary>
    IEnumerator BekleKirmiziAc()
    {
        AnaKamera.backgroundColor = new Color(255, 0, 0);
        levelfailses();
        yield return new WaitForSeconds(0.5f);
        Basarisiz.enabled = true;
        Tamamlandi.enabled = false;
        YuklenenLevelAdi.enabled = false;

        if (transform.localScale.x <= 1.9f)
        {
            gameObject.transform.localScale += new Vector3(Time.deltaTime * 4, Time.deltaTime * 4, Time.deltaTime * 4f);
        }

        yield return new WaitForSeconds(1f);
        Application.LoadLevel("MainMenu");

    }

    void Update()
    {
        YuklenenLevelAdi.text = Application.loadedLevelName;


        // The menu hides the stack and result texts, while levels hide the play button.
        if (Application.loadedLevelName == "MainMenu")
        {
            ToplarDiziYukariTasi.active = false;
            Tamamlandi.active = false;
            Basarisiz.active = false;
        }
        else
        {
            oynaButonu.active = false;
        }




        // The round is won when the stack has no children left and no failure was flagged;
        // rotation stops at once.
        if (kirmiziArkaplan == false && ToplarDiziYukariTasi.childCount == 0)
        {

            StartCoroutine(BekleYesilAc());
            dön = false;

        }

        if (kirmiziArkaplan)
        {
            // Turning off the centre's collider stops further balls from attaching after a
            // failure.
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            ToplarDiziYukariTasi.gameObject.active = false;
            StartCoroutine(BekleKirmiziAc());

        }
        if (dön)
        {
            transform.Rotate(0f, 0f, -OrtaHiz);

        }

    }
}
