/*
 * Casts the player's four abilities and holds the shared static score and summoning-point pool. On
 * each Fire1 press, a cast is attempted unless pauseMenu.isPaused or Countdown.isGameOver is set
 * or a cooldown runs. A successful cast spends the selected ability's price, plays its sound,
 * spawns its prefab at the mouse's world position and starts that ability's cooldown. Points start
 * at startingSummoningPoints and rise by passiveMana every two seconds until game over.
 * getAbilitySelection maps abilitySelect's flags onto abilityType.
 */
using UnityEngine;

public class characterController : MonoBehaviour
{

    [SerializeField] private GameObject lighting;
    [SerializeField] private GameObject meteorite;
    [SerializeField] private GameObject fire;
    [SerializeField] private GameObject earthquake;

    [SerializeField] private float lightningCooldown;
    [SerializeField] private float meteoriteCoolDown;
    [SerializeField] private float fireCoolDown;
    [SerializeField] private float earthquakeCoolDown;

    [SerializeField] private int startingSummoningPoints;
    [SerializeField] private int passiveMana;

    /// <summary>
    /// These are static, so they are shared by every instance and kept between scene loads. Start
    /// resets score to 0 and points to the starting value.
    /// </summary>
    static public int playerScore;
    static public int summoningPoints;

    public int lightningPrice = 25;
    public int firePrice = 50;
    public int earthquakePrice = 200;
    public int meteoritePrice = 500;

    [SerializeField] private AudioClip lightningSound;
    [SerializeField] private AudioClip meteoriteSound;
    [SerializeField] private AudioClip fireSound;
    [SerializeField] private AudioClip earthquakeSound;



    public AudioSource audioData;

    /// <summary>
    /// 1 is lightning, 2 meteorite, 3 fire, 4 earthquake and 0 none. Being static, a choice made
    /// before this scene loads survives.
    /// </summary>
    static public int abilityType;

    /// <summary>
    /// Seconds left before the next cast. It drops every frame and can go negative, which
    /// fireAbility treats as ready.
    /// </summary>
    private float cooldown;

    // Start is called before the first frame update
    void Start()
    {
        playerScore = 0;

        //Initializing starting summon points
        summoningPoints = startingSummoningPoints;
        // Defaults to lightning only when nothing has been selected, keeping any earlier choice.
        if (abilityType==0)
        {
            abilityType = 1;
        }
        // Invoked by name, so the method passiveManaGain must keep that exact name.
        InvokeRepeating("passiveManaGain", 0f, 2f);  //no delay, repeat every 2s
    }

    // Update is called once per frame
    void Update()
    {
        cooldown -= Time.deltaTime;
        chooseAbility();


    }

    private void chooseAbility()
    {

        if (Input.GetButtonDown("Fire1") && !pauseMenu.isPaused && !Countdown.isGameOver)
        {
            fireAbility(abilityType);

        }


    }
    public void passiveManaGain()
    {
        if (!Countdown.isGameOver)
        {
            summoningPoints += passiveMana;
        }
    }
    private void fireAbility(int abilityType)
    {
        // Presses during cooldown are ignored without spending points.
        if (cooldown > 0)
        {
            return;
        }

        switch (abilityType)
        {
            case 0: // none
                return;
                
            case 1: // lightning
                 // With too few points nothing happens and no cooldown starts. E.g. 20 points fail
                 // lightning's price of 25, while 25 points succeed and leave 0.
                 if (pointCheck(lightningPrice) == true)
                {
                    //use points
                    summoningPoints = summoningPoints - lightningPrice;

                    //spawns ability
                    spawnAbility(lighting, lightningSound);

                    cooldown = lightningCooldown;
                }
                else
                {
                    return;
                }
                
                

                break;

            case 2:// meteorite
             if (pointCheck(meteoritePrice) == true)
                {
                    //use points
                    summoningPoints = summoningPoints - meteoritePrice;

                    //spawns ability
                    spawnAbility(meteorite, meteoriteSound);

                    cooldown = meteoriteCoolDown;
                }
                else
                {
                    return;
                }
                break;

            case 3: //fire
              if (pointCheck(firePrice) == true)
                {
                    //use points
                    summoningPoints = summoningPoints - firePrice;

                    //spawns ability
                    spawnAbility(fire, fireSound);

                    cooldown = fireCoolDown;
                }
                else
                {
                    return;
                }
                
                break;

            case 4:// earthquake 
               if (pointCheck(earthquakePrice) == true)
                {
                    //use points
                    summoningPoints = summoningPoints - earthquakePrice;

                    //spawns ability
                    spawnAbility(earthquake, earthquakeSound);
                    cooldown = earthquakeCoolDown;
                }
                else
                {
                    return;
                }
                

                break;

        }


    }

    private void spawnAbility(GameObject ability, AudioClip audioSpawn)
    {

        // The world point is cut to 2D, so the ability spawns at z = 0 whatever the camera's
        // depth.
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // One shared AudioSource means a new cast cuts off the previous ability's sound.
        audioData.clip = audioSpawn;
        audioData.Play();

        Instantiate(ability, mousePos, Quaternion.identity);


    }
    static public void getAbilitySelection()
    {

        // The checks run in order, so when several flags are true the last wins: earthquake over
        // fire over meteorite over lightning. With none true, abilityType is unchanged.
        if (abilitySelect.isLighting == true)
        {
            abilityType = 1;
        }
        if (abilitySelect.isMeteorite == true)
        {
            abilityType = 2;
        }
        if (abilitySelect.isFire == true)
        {
            abilityType = 3;
        }
        if (abilitySelect.isEarthquake == true)
        {
            abilityType = 4;
        }

    }
    static public bool pointCheck(int pointCost)
    {
        // An equal price passes, e.g. cost 50 with 50 points returns true.
        if (pointCost > summoningPoints)
        {
            return false;

        }
        else
        {
            return true;
        }

    }
    static public int getAbilityNum()
    {
        return abilityType;
    }

    static public void resetScore()
    {
        playerScore = 0;
    }

    static public void incScore(int add)
    {
        playerScore = playerScore + add;
    }

    static public void decScore(int dec)
    {
        playerScore = playerScore - dec;
    }

    static public void incSummoningPoints(int add)
    {
        summoningPoints = summoningPoints + add;
    }//end of inc of summoning point
    
}
