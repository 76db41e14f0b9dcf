/*
 * Keeps exactly one of four static flags true to mark the chosen ability, driven both by keys 1–4
 * polled every frame and by four UI buttons. Lightning can always be chosen. Fire, earthquake and
 * meteorite also need characterController.pointCheck to pass for that ability's price, and the
 * static playerScore to reach its unlock score. Start must run first: it fetches the
 * characterController from gameManager, which supplies the prices, wires the button listeners and
 * selects lightning. Every selection writes all four flags and then calls
 * characterController.getAbilitySelection.
 */
using UnityEngine;
using UnityEngine.UI;

public class abilitySelect : MonoBehaviour
{
    characterController characterControllerScript;

    [SerializeField] GameObject gameManager;
    [SerializeField] Button lightningB;
    [SerializeField] Button fireB;
    [SerializeField] Button earthB;
    [SerializeField] Button meteorB;

    //bools to check if specific ability selected
    public static bool isLighting;
    public static bool isMeteorite;
    public static bool isFire;
    public static bool isEarthquake;

    //amount needed to unlock specifc spell
    public int scoreToUnlockFire;
    public int scoreToUnlockEarthquake;
    public int scoreToUnlockMeteorite;


    void Start()
    {
        characterControllerScript = gameManager.GetComponent<characterController>(); // Get Instance

        //listeners for mouse abiility selection
        lightningB.onClick.AddListener(selectLighting);
        fireB.onClick.AddListener(selectFireC);
        earthB.onClick.AddListener(selectEarthC);
        meteorB.onClick.AddListener(selectMeteorC);

        selectLighting();       // always start with lighting
    }

    void Update()
    {
        selectAbility();
    }

    private void selectAbility()
    {
        //number buttons for selection
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            selectLighting();
        }
        // The four key checks are independent ifs, so when several valid keys go down in one frame
        // the last one wins; for example, pressing 2 and 4 together ends on meteorite.
        if (Input.GetKeyDown(KeyCode.Alpha2) && characterController.pointCheck(characterControllerScript.firePrice) && isAbilityUnlocked(scoreToUnlockFire))
        {
            selectFire();
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) && characterController.pointCheck(characterControllerScript.earthquakePrice) && isAbilityUnlocked(scoreToUnlockEarthquake))
        {
            selectEarthquake();
        }
        if (Input.GetKeyDown(KeyCode.Alpha4) && characterController.pointCheck(characterControllerScript.meteoritePrice) && isAbilityUnlocked(scoreToUnlockMeteorite))
        {
            selectMeteorite();
        }
    }

    //mouse select functions
    private void selectFireC()
    {
        if (characterController.pointCheck(characterControllerScript.firePrice) && isAbilityUnlocked(scoreToUnlockFire))
        {
            selectFire();
        }
    }
    private void selectEarthC()
    {
        if (characterController.pointCheck(characterControllerScript.earthquakePrice) && isAbilityUnlocked(scoreToUnlockEarthquake))
        {
            selectEarthquake();
        }
    }
    private void selectMeteorC()
    {
        if (characterController.pointCheck(characterControllerScript.meteoritePrice) && isAbilityUnlocked(scoreToUnlockMeteorite))
        {
            selectMeteorite();
        }
    }
    /// <summary>
    /// Example: with playerScore 50, an unlock amount of 50 returns true and 51 returns false.
    /// </summary>
    public static bool isAbilityUnlocked(int abilityUnlockAmount)
    {
        if (characterController.playerScore >= abilityUnlockAmount)
        { return true; }
        return false;
    }

    /// <summary>
    /// Each select method writes all four flags before calling getAbilitySelection, so exactly one
    /// flag is true at that moment.
    /// </summary>
    private void selectLighting()
    {
        isLighting = true;
        isMeteorite = false;
        isFire = false;
        isEarthquake = false;
        characterController.getAbilitySelection();
    }
    private void selectMeteorite()
    {
        isLighting = false;
        isMeteorite = true;
        isFire = false;
        isEarthquake = false;
        characterController.getAbilitySelection();
    }
    private void selectFire()
    {
        isLighting = false;
        isMeteorite = false;
        isFire = true;
        isEarthquake = false;
        characterController.getAbilitySelection();
    }
    private void selectEarthquake()
    {
        isLighting = false;
        isMeteorite = false;
        isFire = false;
        isEarthquake = true;
        characterController.getAbilitySelection();
    }

}
