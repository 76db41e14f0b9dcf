/*
 * Refreshes the ability bar every frame. A lock icon shows while playerScore is below an ability's
 * unlock score, and a mana icon shows while summoningPoints is below its price. The icon matching
 * characterController.abilityType takes selctionColor, and the other three take unselectColor.
 * Start reads both abilitySelect and characterController from the single abilitySelectManager
 * object, so that object must carry both components before Update runs. Lightning has no lock or
 * mana icon, so it never appears blocked here.
 */
using UnityEngine;
using UnityEngine.UI;

public class abilityUISelection : MonoBehaviour
{
     abilitySelect abilitySelectScript;
     characterController characterControllerScript;

     [SerializeField] GameObject abilitySelectManager;
     [SerializeField] GameObject lighting;
     [SerializeField] GameObject fire;
     [SerializeField] GameObject earthquake;
     [SerializeField] GameObject meteorite;
     [SerializeField] Color selctionColor;
     [SerializeField] Color unselectColor;
     [SerializeField] Image fireLock;
     [SerializeField] Image earthquakeLock;
     [SerializeField] Image meteoriteLock;
     [SerializeField] Image manaLockFire;
     [SerializeField] Image manaLockEarthQuake;
     [SerializeField] Image manaLockMeteorite;

     // Start is called before the first frame update
     void Start()
     {
          abilitySelectScript = abilitySelectManager.GetComponent<abilitySelect>();
          characterControllerScript = abilitySelectManager.GetComponent<characterController>();
          // Highlights lightning before the first Update, the same ability abilitySelect selects
          // in its Start.
          selectColor(lighting);
     }

     void Update()
     {
          manaCheck();
          lockCheck();
          // Values 1–4 map to lightning, meteorite, fire and earthquake; any other value matches
          // no case and leaves the previous colours in place.
          highlightAbility(characterController.abilityType);
     }

     private void highlightAbility(int abilityType)
     {
          switch (abilityType)
          {
               case 1:
                    selectColor(lighting);
                    deselectColor(meteorite, earthquake, fire);
                    break;
               case 2:
                    selectColor(meteorite);
                    deselectColor(lighting, earthquake, fire);
                    break;
               case 3:
                    selectColor(fire);
                    deselectColor(lighting, earthquake, meteorite);
                    break;
               case 4:
                    selectColor(earthquake);
                    deselectColor(lighting, fire, meteorite);
                    break;
          }
     }

     private void selectColor(GameObject uiAbility)
     {
          uiAbility.GetComponent<Image>().color = selctionColor;
     }

     /// <summary>
     /// Each caller passes exactly the three icons other than the one just given selctionColor.
     /// </summary>
     private void deselectColor(GameObject uiAbility, GameObject uiAbility2, GameObject uiAbility3)
     {
          uiAbility.GetComponent<Image>().color = unselectColor;
          uiAbility2.GetComponent<Image>().color = unselectColor;
          uiAbility3.GetComponent<Image>().color = unselectColor;
     }

     public void lockCheck()
     {
          // Uses strict >, so a score equal to the unlock amount hides the lock, the same boundary
          // isAbilityUnlocked accepts with >=; for example, unlock 100 with score 100 shows no
          // lock.
          if (abilitySelectScript.scoreToUnlockFire > characterController.playerScore)
          { enablelockIcon(fireLock); }
          else
          { disablelockIcon(fireLock); }
          
          if (abilitySelectScript.scoreToUnlockEarthquake > characterController.playerScore)
          { enablelockIcon(earthquakeLock); }
          else
          { disablelockIcon(earthquakeLock); }

          if (abilitySelectScript.scoreToUnlockMeteorite > characterController.playerScore)
          { enablelockIcon(meteoriteLock); }
          else
          { disablelockIcon(meteoriteLock); }
     }

     public void manaCheck()
     {
          // A price above summoningPoints shows the icon, and equal points hide it; for example,
          // price 30 with 30 points shows no mana lock.
          if (characterControllerScript.firePrice > characterController.summoningPoints)
          { enablelockIcon(manaLockFire); }
          else
          { disablelockIcon(manaLockFire); }

          if (characterControllerScript.earthquakePrice > characterController.summoningPoints)
          { enablelockIcon(manaLockEarthQuake); }
          else
          { disablelockIcon(manaLockEarthQuake); }

          if (characterControllerScript.meteoritePrice > characterController.summoningPoints)
          { enablelockIcon(manaLockMeteorite); }
          else
          { disablelockIcon(manaLockMeteorite); }
     }

     /// <summary>
     /// Only the Image component is toggled, so the icon's GameObject itself stays active.
     /// </summary>
     void disablelockIcon(Image locked)
     {
          locked.enabled = false;
     }

     void enablelockIcon(Image locked)
     {
          locked.enabled = true;      
     }
}
