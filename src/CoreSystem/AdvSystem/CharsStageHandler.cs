/*
 * Manages ten character sprite slots. Each slot is a MoveHandler at child "Sprite{i}", with a sub
 * sprite at "Sprite{i}/subSprite{i}". SetControlComponents binds the slots and parents each sub
 * sprite to its main sprite. GetSprite and GetSubSprite capture only transforms. SetSprite and
 * SetSubSprite apply a list of ViewImageData by slot id and clear every slot the list does not
 * show. SetClear resets the slots to an empty, untransformed state.
 */
namespace CoreSystem.AdvSystem
{
    using System.Collections.Generic;
    using UnityEngine;

    public class CharsStageHandler : CoreMonoBehaviour
    {
        [SerializeField]
        private MoveHandler[] m_Sprites = new MoveHandler[10];
        [SerializeField]
        private MoveHandler[] m_subSprites = new MoveHandler[10];

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// Nulls every slot first, so SetControlComponents passes null to SetComponents for each
        /// one.
        /// </summary>
        public override void ResetControlComponents()
        {
            for (int i = 0; i < 10; i++)
            {
                this.m_Sprites[i] = null;
                this.m_subSprites[i] = null;
            }
            this.SetControlComponents();
        }

        public override void SetControlComponents()
        {
            for (int i = 0; i < 10; i++)
            {
                this.m_Sprites[i] = this.SetComponents<MoveHandler>(this.m_Sprites[i], "Sprite" + i);
                this.m_subSprites[i] = this.SetComponents<MoveHandler>(this.m_subSprites[i], "Sprite" + i + "/subSprite" + i);
                // The parent link is set only when both the main sprite and the sub sprite were
                // found.
                if ((this.m_Sprites[i] != null) && (this.m_subSprites[i] != null))
                {
                    this.m_Sprites[i].SetSpriteParent(this.m_subSprites[i]);
                }
            }
        }

        /// <summary>
        /// moveInit is called on each main sprite directly, while setClearSprite skips null slots,
        /// so all ten main slots need to be bound.
        /// </summary>
        public void SetClear()
        {
            for (int i = 0; i < 10; i++)
            {
                this.m_Sprites[i].moveInit();
                this.setClearSprite(this.m_Sprites[i]);
                this.setClearSprite(this.m_subSprites[i]);
            }
        }

        /// <summary>
        /// Clears the image and resets local position, rotation and scale to zero, zero and one; a
        /// null handler is ignored.
        /// </summary>
        public void setClearSprite(MoveHandler sp)
        {
            if (sp != null)
            {
                sp.imageClear();
                sp.transform.localPosition = Vector3.zero;
                sp.transform.localScale = Vector3.one;
                sp.transform.localEulerAngles = Vector3.zero;
            }
        }

        /// <summary>
        /// Only transform is filled. List index i corresponds to slot i, and id and the other
        /// ViewImageData fields are not set here.
        /// </summary>
        public List<ViewImageData> GetSprite()
        {
            List<ViewImageData> list = new List<ViewImageData>();
            for (int i = 0; i < 10; i++)
            {
                ViewImageData data = new ViewImageData();
                list.Add(data);
                data.transform = new TransformSerializer(this.m_Sprites[i].transform);
            }
            return list;
        }

        public List<ViewImageData> GetSubSprite()
        {
            List<ViewImageData> list = new List<ViewImageData>();
            for (int i = 0; i < 10; i++)
            {
                ViewImageData data = new ViewImageData();
                list.Add(data);
                data.transform = new TransformSerializer(this.m_subSprites[i].transform);
            }
            return list;
        }

        /// <summary>
        /// data.id indexes the slot array directly, so ids must be 0 to 9. An entry with enable
        /// false turns the renderer off and leaves the slot unmarked, and every unmarked slot is
        /// cleared at the end. For example, a list showing ids 2 and 5 updates those two slots and
        /// clears the other eight. With sk, the stored transform and colour are also applied.
        /// </summary>
        public void SetSprite(List<ViewImageData> listobj, bool sk, bool ed)
        {
            List<bool> list = new List<bool>();
            for (int i = 0; i < this.m_Sprites.Length; i++)
            {
                list.Add(false);
            }
            for (int j = 0; j < listobj.Count; j++)
            {
                ViewImageData data = listobj[j];
                if (data != null)
                {
                    int id = data.id;
                    if (this.m_Sprites[id] != null)
                    {
                        this.m_Sprites[id].spriteRenderer.enabled = data.enable;
                        if (this.m_Sprites[id].spriteRenderer.enabled)
                        {
                            this.m_Sprites[id].updateSpriteData(data, ed, true);
                            // Only main sprites have their billboard component toggled.
                            this.m_Sprites[id].spriteBillboard.enabled = data.bill;
                            if (sk)
                            {
                                this.m_Sprites[id].setData2Transform(data);
                                this.m_Sprites[id].setData2Color(data);
                            }
                            list[id] = true;
                        }
                    }
                }
            }
            for (int k = 0; k < list.Count; k++)
            {
                if (!list[k])
                {
                    this.m_Sprites[k].imageClear();
                }
            }
        }

        /// <summary>
        /// Same pass as SetSprite, for sub sprites. Here sk applies colour only, with no transform
        /// or billboard. Unmarked slots get a null sprite and a disabled renderer instead of
        /// imageClear.
        /// </summary>
        public void SetSubSprite(List<ViewImageData> listobj, bool sk, bool ed)
        {
            List<bool> list = new List<bool>();
            for (int i = 0; i < this.m_subSprites.Length; i++)
            {
                list.Add(false);
            }
            for (int j = 0; j < listobj.Count; j++)
            {
                ViewImageData data = listobj[j];
                if (data != null)
                {
                    int id = data.id;
                    if (this.m_subSprites[id] != null)
                    {
                        this.m_subSprites[id].spriteRenderer.enabled = data.enable;
                        if (this.m_subSprites[id].spriteRenderer.enabled)
                        {
                            this.m_subSprites[id].updateSpriteData(data, ed, true);
                            if (sk)
                            {
                                this.m_subSprites[id].setData2Color(data);
                            }
                            list[id] = true;
                        }
                    }
                }
            }
            for (int k = 0; k < list.Count; k++)
            {
                if (!list[k])
                {
                    this.m_subSprites[k].spriteRenderer.sprite = null;
                    this.m_subSprites[k].spriteRenderer.enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the slot array itself, so a caller that changes an entry changes this handler's
        /// slot.
        /// </summary>
        public MoveHandler[] Sprites
        {
            get
            {
                return this.m_Sprites;
            }
        }

        public MoveHandler[] subSprites
        {
            get
            {
                return this.m_subSprites;
            }
        }
    }
}
