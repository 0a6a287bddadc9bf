/*
 * Fills a versus panel with the player's and the enemy's division data. For each side that is
 * present, it hides or fills each unit icon slot. Each shown icon gets one of two materials,
 * chosen by whether its id contains an asterisk, and a sprite loaded from that id. It then writes
 * the HP fill, HP, name and damage text. A side that is absent has its whole object deactivated.
 * Init is a coroutine, but all its work runs before its single yield break, so one iteration step
 * completes it.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using static BattleSystem.FinalResultBattleCode;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class VsDivisionPrefabControl : MonoBehaviour
    {
        /// <summary>
        /// Icon slots are indexed in step with player.icon, so this list needs at least as many
        /// entries as that list or indexing throws.
        /// </summary>
        public List<Image> players;
        public List<Image> enemys;
        public Image playerHpImage;
        public TextMeshProUGUI playerHpText;
        public Image enemyHpImage;
        public TextMeshProUGUI enemyHpText;
        public TextMeshProUGUI playerName;
        public TextMeshProUGUI enemyName;
        public TextMeshProUGUI playerDamage;
        public TextMeshProUGUI enemyDamage;
        /// <summary>
        /// Index 0 is used for plain icon ids and index 1 for ids that carried an asterisk.
        /// </summary>
        public List<Material> materials;
        public GameObject playerObject;
        public GameObject enemyObject;

        Sprite sp;

        public IEnumerator Init(Divisions player, Divisions enemy)
        {
            if (!player.IsNull())
            {
                for (int i = 0; i < player.icon.Count; ++i)
                {
                    // An empty id disables the slot's image instead of leaving an earlier sprite
                    // visible.
                    if (player.icon[i].IsEmpty())
                    {
                        players[i].enabled = false;
                        continue;
                    }
                    else
                    {
                        if (player.icon[i].IndexOf("*") == -1)
                            players[i].material = materials[0];
                        else
                        {
                            // Trim strips leading and trailing asterisks and writes the result
                            // back into the caller's icon list, so that list is changed in place;
                            // for example "*12" becomes "12" and gets materials[1].
                            player.icon[i] = player.icon[i].Trim(new char[] { '*' });
                            players[i].material = materials[1];
                        }
                        // The cleaned id fills both placeholders of the asset path.
                        players[i].sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:ic{0}".Params(player.icon[i]));
                    }
                }
                // Unity clamps Image.fillAmount to the 0 to 1 range.
                playerHpImage.fillAmount = player.percent;
                playerHpText.text        = player.hp.ToString();
                playerName.text          = player.name;
                playerDamage.text        = player.damage.ToString();
            }
            else
            {
                playerObject.SetActive(false);
            }
            // The enemy side repeats the player steps using the enemys slots and the enemy
            // widgets.
            if (!enemy.IsNull())
            {
                for (int i = 0; i < enemy.icon.Count; ++i)
                {
                    if (enemy.icon[i].IsEmpty())
                    {
                        enemys[i].enabled = false;
                        continue;
                    }
                    else
                    {
                        if (enemy.icon[i].IndexOf("*") == -1)
                            enemys[i].material = materials[0];
                        else
                        {
                            enemy.icon[i] = enemy.icon[i].Trim(new char[] { '*' });
                            enemys[i].material = materials[1];
                        }
                        enemys[i].sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:ic{0}".Params(enemy.icon[i]));
                    }
                }
                enemyHpImage.fillAmount = enemy.percent;
                enemyHpText.text        = enemy.hp.ToString();
                enemyName.text          = enemy.name;
                enemyDamage.text        = enemy.damage.ToString();
            }
            else
            {
                enemyObject.SetActive(false);
            }

            yield break;
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
