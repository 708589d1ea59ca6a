/*
 * Reads the saved outfit choice from PlayerPrefs under the key "_CharOutfit" when the scene
 * starts, and turns it into one character flag and one outfit flag. It then hides every outfit
 * object and shows only the matching one. That object, its Animator and its two hand trail objects
 * are handed to the GuitarGameplay and StartSong components on the guitar object, so those
 * components act on the chosen character. The stored value must be exactly one of the literal
 * strings compared in Start, such as "sakuraOutfit[2]". Any other value leaves every outfit hidden
 * and the guitar fields as they were.
 */
using UnityEngine;

public class CharacterSpawnHandler : MonoBehaviour
{
    [Header("----Outfit Objects----")]
    [Header("-----------GameObjects-----------")]
    public GameObject[] eriOutfits;
    public GameObject[] akaneOutfits;
    public GameObject[] senseiOutfits;
    public GameObject[] sakuraOutfits;
    [Header("----Particle Objects----")]
    public GameObject[] eriHandTrail1;
    public GameObject[] akaneHandTrail1;
    public GameObject[] senseiHandTrail1;
    public GameObject[] sakuraHandTrail1;
    /// <summary>
    /// Second set of trail objects, with the same indexing, passed on as handTrail2.
    /// </summary>
    public GameObject[] eriHandTrail2;
    public GameObject[] akaneHandTrail2;
    public GameObject[] senseiHandTrail2;
    public GameObject[] sakuraHandTrail2;
    [Header("----Gameplay----")]
    public GameObject guitar;

    [Header("-----------Bools-----------")]
    [Header("---Character---")]
    public bool eri;
    public bool akane;
    public bool sensei;
    public bool sakura;
    [Header("----Character Outfits----")]
    public bool[] eriOutfit;
    public bool[] akaneOutfit;
    public bool[] senseiOutfit;
    public bool[] sakuraOutfit;

    /// <summary>
    /// Runs once when the component starts, in three passes: decode the saved string into flags,
    /// hide every outfit object, then activate the flagged outfit and wire it into the guitar
    /// components. The hiding pass must come before activation, otherwise an outfit left active in
    /// the scene would stay visible next to the chosen one.
    /// </summary>
    void Start()
    {
        eri = false;
        akane = false;
        sensei = false;
        sakura = false;
        // Clearing the arrays first means flags from an earlier configuration cannot combine with
        // the new choice.
        for (int i = 0; i < eriOutfit.Length; i++)
        {
            eriOutfit[i] = false;
        }
        for (int i = 0; i < akaneOutfit.Length; i++)
        {
            akaneOutfit[i] = false;
        }
        for (int i = 0; i < senseiOutfit.Length; i++)
        {
            senseiOutfit[i] = false;
        }
        for (int i = 0; i < sakuraOutfit.Length; i++)
        {
            sakuraOutfit[i] = false;
        }

        // Each check compares the whole saved string with one literal, and a string can equal at
        // most one of these distinct literals, so only one branch can run. Example: a saved
        // "akaneOutfit[1]" sets akaneOutfit[1] and akane and leaves every other flag false.
        if(PlayerPrefs.GetString("_CharOutfit") == "eriOutfit[0]")
        {
            eriOutfit[0] = true;
            eri = true;
        }
        // The index in the literal must match the index written to, as "eriOutfit[1]" sets
        // eriOutfit[1]; a new outfit needs both a new check here and a new activation block below.
        if (PlayerPrefs.GetString("_CharOutfit") == "eriOutfit[1]")
        {
            eriOutfit[1] = true;
            eri = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "eriOutfit[2]")
        {
            eriOutfit[2] = true;
            eri = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "eriOutfit[3]")
        {
            eriOutfit[3] = true;
            eri = true;
        }

        // Only three akane values are recognised, so any fourth object placed in akaneOutfits
        // would stay hidden whatever is saved.
        if (PlayerPrefs.GetString("_CharOutfit") == "akaneOutfit[0]")
        {
            akaneOutfit[0] = true;
            akane = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "akaneOutfit[1]")
        {
            akaneOutfit[1] = true;
            akane = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "akaneOutfit[2]")
        {
            akaneOutfit[2] = true;
            akane = true;
        }

        // Sensei also has three recognised values, indices 0 to 2.
        if (PlayerPrefs.GetString("_CharOutfit") == "senseiOutfit[0]")
        {
            senseiOutfit[0] = true;
            sensei = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "senseiOutfit[1]")
        {
            senseiOutfit[1] = true;
            sensei = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "senseiOutfit[2]")
        {
            senseiOutfit[2] = true;
            sensei = true;
        }

        // Sakura has five recognised values, indices 0 to 4, the most of any character here.
        if (PlayerPrefs.GetString("_CharOutfit") == "sakuraOutfit[0]")
        {
            sakuraOutfit[0] = true;
            sakura = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "sakuraOutfit[1]")
        {
            sakuraOutfit[1] = true;
            sakura = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "sakuraOutfit[2]")
        {
            sakuraOutfit[2] = true;
            sakura = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "sakuraOutfit[3]")
        {
            sakuraOutfit[3] = true;
            sakura = true;
        }
        if (PlayerPrefs.GetString("_CharOutfit") == "sakuraOutfit[4]")
        {
            sakuraOutfit[4] = true;
            sakura = true;
        }
        //reset all outfits to inactive
        for (int i = 0; i < eriOutfits.Length; i++)
        {
            eriOutfits[i].SetActive(false);
        }
        for (int i = 0; i < akaneOutfits.Length; i++)
        {
            akaneOutfits[i].SetActive(false);
        }
        for (int i = 0; i < senseiOutfits.Length; i++)
        {
            senseiOutfits[i].SetActive(false);
        }
        for (int i = 0; i < sakuraOutfits.Length; i++)
        {
            sakuraOutfits[i].SetActive(false);
        }

        //Outfit 1 ERI
        if (eriOutfit[0])
        {
            // With at most one flag true, at most one of the following blocks runs, and each one
            // activates its outfit and points both guitar components at it. If a change let two
            // flags be true, both outfits would be visible and the later block would overwrite the
            // guitar fields.
            eriOutfits[0].SetActive(true);
            // player receives the outfit GameObject itself, while playerAnim gets the Animator
            // found by GetComponent on that same object. That means the Animator must sit on the
            // outfit object itself, not on a child.
            guitar.GetComponent<GuitarGameplay>().player = eriOutfits[0];
            guitar.GetComponent<GuitarGameplay>().playerAnim = eriOutfits[0].GetComponent<Animator>();
            // The trail objects are taken from the same index as the outfit, so reordering one
            // array without the others would pair an outfit with another outfit's trails.
            guitar.GetComponent<GuitarGameplay>().handTrail1 = eriHandTrail1[0];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = eriHandTrail2[0];
            // StartSong receives only the Animator of the chosen outfit, not the GameObject that
            // GuitarGameplay.player gets.
            guitar.GetComponent<StartSong>().player = eriOutfits[0].GetComponent<Animator>();
        }
        //Outfit 2 ERI
        if (eriOutfit[1])
        {
            eriOutfits[1].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = eriOutfits[1];
            guitar.GetComponent<GuitarGameplay>().playerAnim = eriOutfits[1].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = eriHandTrail1[1];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = eriHandTrail2[1];
            guitar.GetComponent<StartSong>().player = eriOutfits[1].GetComponent<Animator>();
        }
        //Outfit 3 ERI
        if (eriOutfit[2])
        {
            eriOutfits[2].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = eriOutfits[2];
            guitar.GetComponent<GuitarGameplay>().playerAnim = eriOutfits[2].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = eriHandTrail1[2];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = eriHandTrail2[2];
            guitar.GetComponent<StartSong>().player = eriOutfits[2].GetComponent<Animator>();
        }
        //Outfit 4 ERI
        if (eriOutfit[3])
        {
            eriOutfits[3].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = eriOutfits[3];
            guitar.GetComponent<GuitarGameplay>().playerAnim = eriOutfits[3].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = eriHandTrail1[3];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = eriHandTrail2[3];
            guitar.GetComponent<StartSong>().player = eriOutfits[3].GetComponent<Animator>();
        }
        //Outfit 1 AKANE
        if (akaneOutfit[0])
        {
            // Akane blocks follow the same pattern, reading akaneOutfits, akaneHandTrail1 and
            // akaneHandTrail2 at the flagged index.
            akaneOutfits[0].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = akaneOutfits[0];
            guitar.GetComponent<GuitarGameplay>().playerAnim = akaneOutfits[0].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = akaneHandTrail1[0];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = akaneHandTrail2[0];
            guitar.GetComponent<StartSong>().player = akaneOutfits[0].GetComponent<Animator>();
        }
        //Outfit 2 AKANE
        if (akaneOutfit[1])
        {
            akaneOutfits[1].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = akaneOutfits[1];
            guitar.GetComponent<GuitarGameplay>().playerAnim = akaneOutfits[1].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = akaneHandTrail1[1];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = akaneHandTrail2[1];
            guitar.GetComponent<StartSong>().player = akaneOutfits[1].GetComponent<Animator>();
        }
        //Outfit 3 AKANE
        if (akaneOutfit[2])
        {
            akaneOutfits[2].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = akaneOutfits[2];
            guitar.GetComponent<GuitarGameplay>().playerAnim = akaneOutfits[2].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = akaneHandTrail1[2];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = akaneHandTrail2[2];
            guitar.GetComponent<StartSong>().player = akaneOutfits[2].GetComponent<Animator>();
        }
        //Outfit 1 SENSEI
        if (senseiOutfit[0])
        {
            // Sensei blocks likewise read the sensei arrays at indices 0 to 2.
            senseiOutfits[0].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = senseiOutfits[0];
            guitar.GetComponent<GuitarGameplay>().playerAnim = senseiOutfits[0].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = senseiHandTrail1[0];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = senseiHandTrail2[0];
            guitar.GetComponent<StartSong>().player = senseiOutfits[0].GetComponent<Animator>();
        }
        //Outfit 2 SENSEI
        if (senseiOutfit[1])
        {
            senseiOutfits[1].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = senseiOutfits[1];
            guitar.GetComponent<GuitarGameplay>().playerAnim = senseiOutfits[1].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = senseiHandTrail1[1];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = senseiHandTrail2[1];
            guitar.GetComponent<StartSong>().player = senseiOutfits[1].GetComponent<Animator>();
        }
        //Outfit 3 SENSEI
        if (senseiOutfit[2])
        {
            senseiOutfits[2].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = senseiOutfits[2];
            guitar.GetComponent<GuitarGameplay>().playerAnim = senseiOutfits[2].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = senseiHandTrail1[2];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = senseiHandTrail2[2];
            guitar.GetComponent<StartSong>().player = senseiOutfits[2].GetComponent<Animator>();
        }
        //Outfit 1 SAKURA
        if (sakuraOutfit[0])
        {
            // Sakura blocks cover indices 0 to 4, so both sakura trail arrays also need at least
            // five entries.
            sakuraOutfits[0].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = sakuraOutfits[0];
            guitar.GetComponent<GuitarGameplay>().playerAnim = sakuraOutfits[0].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = sakuraHandTrail1[0];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = sakuraHandTrail2[0];
            guitar.GetComponent<StartSong>().player = sakuraOutfits[0].GetComponent<Animator>();
        }
        //Outfit 2 SAKURA
        if (sakuraOutfit[1])
        {
            sakuraOutfits[1].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = sakuraOutfits[1];
            guitar.GetComponent<GuitarGameplay>().playerAnim = sakuraOutfits[1].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = sakuraHandTrail1[1];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = sakuraHandTrail2[1];
            guitar.GetComponent<StartSong>().player = sakuraOutfits[1].GetComponent<Animator>();
        }
        //Outfit 3 SAKURA
        if (sakuraOutfit[2])
        {
            sakuraOutfits[2].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = sakuraOutfits[2];
            guitar.GetComponent<GuitarGameplay>().playerAnim = sakuraOutfits[2].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = sakuraHandTrail1[2];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = sakuraHandTrail2[2];
            guitar.GetComponent<StartSong>().player = sakuraOutfits[2].GetComponent<Animator>();
        }
        //Outfit 4 SAKURA
        if (sakuraOutfit[3])
        {
            sakuraOutfits[3].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = sakuraOutfits[3];
            guitar.GetComponent<GuitarGameplay>().playerAnim = sakuraOutfits[3].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = sakuraHandTrail1[3];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = sakuraHandTrail2[3];
            guitar.GetComponent<StartSong>().player = sakuraOutfits[3].GetComponent<Animator>();
        }
        //Outfit 5 SAKURA
        if (sakuraOutfit[4])
        {
            // Index 4 is reached only through the saved string "sakuraOutfit[4]", the highest
            // outfit index any character uses here.
            sakuraOutfits[4].SetActive(true);
            guitar.GetComponent<GuitarGameplay>().player = sakuraOutfits[4];
            guitar.GetComponent<GuitarGameplay>().playerAnim = sakuraOutfits[4].GetComponent<Animator>();
            guitar.GetComponent<GuitarGameplay>().handTrail1 = sakuraHandTrail1[4];
            guitar.GetComponent<GuitarGameplay>().handTrail2 = sakuraHandTrail2[4];
            guitar.GetComponent<StartSong>().player = sakuraOutfits[4].GetComponent<Animator>();
        }
    }
}
