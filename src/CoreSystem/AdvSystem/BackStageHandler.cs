/*
 * Holds the adventure backdrop: eight sprite layers, a 3D background object and four lights
 * (point, left spot, right spot, directional). Scene data arrives as ViewImageData and
 * ViewLightData and is written onto these MoveHandlers. The Get methods read the live transforms
 * and light settings back into those data types, presumably for saving. SetBGSprite applies sprite
 * data at once, while IESetBGSprite is a coroutine that mounts and loads changed textures first.
 * Both clear every layer that the incoming list did not enable.
 */
namespace CoreSystem.AdvSystem {
	using CoreSystem;
	using UnityEngine;
	public class BackStageHandler : CoreMonoBehaviour {

		public MoveHandler[] bgSprites
		{
			get { return this.m_bgSprites; }
		}

		public MoveHandler Pointlight
		{
			get { return this.m_Pointlight; }
		}

		public MoveHandler SpotlightL
		{
			get { return this.m_SpotlightL; }
		}

		public MoveHandler SpotlightR
		{
			get { return this.m_SpotlightR; }
		}

		public MoveHandler DirectLight
		{
			get { return this.m_DirectLight; }
		}

		public MoveHandler bg3d
		{
			get { return this.m_bg3d; }
		}

		[SetComponent("Point light")]
		[SerializeField]
		MoveHandler m_Pointlight;

		[SetComponent("SpotlightL")]
		[SerializeField]
		MoveHandler m_SpotlightL;

		[SetComponent("SpotlightR")]
		[SerializeField]
		MoveHandler m_SpotlightR;

		[SetComponent("Directional light")]
		[SerializeField]
		MoveHandler m_DirectLight;

		[SetComponent("bg3d")]
		[SerializeField]
		MoveHandler m_bg3d;

		[SerializeField]
		private Sprite m_clearImage;

		/***************************** 	 * 	 * BGS		 *****************************/

		[SetComponent("bg_Sprite{0}", 8)]
		[SerializeField]
		MoveHandler[] m_bgSprites = new MoveHandler[8];

		void Start(){}
		void Update(){}

		/// <summary>
		/// The loop bound of 8 matches the size the bg_Sprite{0} binding gives the array. Each
		/// layer is reset with moveInit and then given a cleared image and an identity transform.
		/// </summary>
		public void SetClear()
		{
			for (int i = 0; i < 8; i++)
			{
				this.m_bgSprites[i].moveInit();
				setClearSprite(this.m_bgSprites[i]);
			}
		}

		/// <summary>
		/// A null handler is skipped. Otherwise the image is cleared and the position, scale and
		/// rotation are reset.
		/// </summary>
		public void setClearSprite(MoveHandler sp)
		{
			if(sp != null) {
				sp.imageClear();
				sp.transform.localPosition = Vector3.zero;
				sp.transform.localScale = Vector3.one;
				sp.transform.localEulerAngles = Vector3.zero;
			}
		}
		/***************************** 	 * 	 * Light		 *****************************/
		public void SetPointlight(ViewLightData.ValueData LightData)
		{
			if(this.Pointlight != null) {
				this.Pointlight.lights.enabled = LightData.enable;
				this.Pointlight.transform.localPosition = LightData.position.ToVector3();
				this.Pointlight.lights.intensity = LightData.intensity;
				this.Pointlight.lights.color = LightData.color.ToColor();
				this.Pointlight.lights.range = LightData.range;
			}
		}

		/// <summary>
		/// A side other than Left or Right leaves sp null, so nothing changes. Rotation is written
		/// to world eulerAngles, while position is local.
		/// </summary>
		public void SetSpotlight(SpotSide side, ViewLightData.ValueData LightData)
		{

			MoveHandler sp = null;
			switch(side) {
			case SpotSide.Left: sp = this.SpotlightL; break;
			case SpotSide.Right: sp = this.SpotlightR; break;
			}

			if(sp != null) {
				sp.lights.enabled = LightData.enable;
				sp.transform.localPosition = LightData.position.ToVector3();
				sp.transform.eulerAngles = LightData.rotation.ToVector3();
				sp.lights.intensity = LightData.intensity;
				sp.lights.color = LightData.color.ToColor();
				sp.lights.range = LightData.range;
				sp.lights.spotAngle = LightData.angle;
			}

		}

		public void SetDirectLight(ViewLightData.ValueData LightData)
		{
			if(this.DirectLight != null) {
				this.DirectLight.lights.enabled = LightData.enable;
				this.DirectLight.lights.intensity = LightData.intensity;
				this.DirectLight.lights.color = LightData.color.ToColor();
			}
		}

		/// <summary>
		/// The updates list has one flag per sprite layer. Each list entry uses its id as the layer
		/// index, so ids must lie in 0 to 7. An entry with enable false disables that layer's
		/// renderer and leaves its flag unset. With sk true the entry's transform is also applied
		/// directly. For example, a list holding ids 0 and 3, both enabled, updates those two
		/// layers and clears the other six.
		/// </summary>
		public void SetBGSprite(System.Collections.Generic.List<ViewImageData> listobj,bool sk,bool ed)
		{
			System.Collections.Generic.List<bool> updates = new System.Collections.Generic.List<bool>();
			for (int i = 0; i < this.m_bgSprites.Length; i++)
			{
				updates.Add(false);
			}

			for (int i = 0; i < listobj.Count; i++)
			{
				ViewImageData obj = listobj[i];
				if (obj != null)
				{
					int idx = obj.id;
					if (this.m_bgSprites[idx] != null)
					{
						this.m_bgSprites[idx].spriteRenderer.enabled = obj.enable;
						if (this.m_bgSprites[idx].spriteRenderer.enabled == true)
						{
							this.m_bgSprites[idx].updateSpriteData(obj,ed,true);

							if (sk) {
								this.m_bgSprites[idx].setData2Transform(obj);
							}
							updates[idx] = true;
						}
					}
				}
			}

			// Any layer not enabled by the list is cleared, so listobj describes the complete
			// backdrop rather than a partial change.
			for (int i = 0; i < updates.Count; i++)
			{
				if (!updates[i])
				{
					this.m_bgSprites[i].imageClear();
				}

			}
		}

		/// <summary>
		/// Follows the same layout and clearing rules as SetBGSprite, but spreads the work across
		/// frames so texture loading does not block.
		/// </summary>
		public System.Collections.IEnumerator IESetBGSprite(System.Collections.Generic.List<ViewImageData> listobj,bool sk,bool ed)
		{
			System.Collections.Generic.List<bool> updates = new System.Collections.Generic.List<bool>();
			for (int i = 0; i < this.m_bgSprites.Length; i++)
			{
				updates.Add(false);
			}

			for (int i = 0; i < listobj.Count; i++)
			{
				ViewImageData obj = listobj[i];
				if (obj != null)
				{
					int idx = obj.id;
					if (this.m_bgSprites[idx] != null)
					{
						this.m_bgSprites[idx].spriteRenderer.enabled = obj.enable;
						if (this.m_bgSprites[idx].spriteRenderer.enabled == true)
						{

							Sprite sp = null;
							// A texture is loaded only when the entry names an image that differs
							// from the layer's current _mainImage. When it is unchanged, sp stays
							// null when passed on. The new sprite uses a centred pivot and 1 pixel
							// per unit.
							if (string.IsNullOrEmpty(obj.image) == false && obj.image != this.m_bgSprites[idx]._mainImage)
							{
								yield return AssetLoad.AssetBundleMount(obj.image);
								Texture2D text2d = AssetLoad.LoadToUnMount<Texture2D>(obj.image);
								if (text2d != null)
								{
									sp = Sprite.Create(text2d, new Rect(0f, 0f, (float)text2d.width, (float)text2d.height), new Vector2(0.5f, 0.5f), 1f);
								}
								yield return null;
							}
							this.m_bgSprites[idx].UpdateSpriteDataImage(obj, obj.pivot.x,obj.pivot.y,ed,sp);

							if (sk) {
								this.m_bgSprites[idx].setData2Transform(obj);
							}
							updates[idx] = true;
						}
					}
				}
			}

			for (int i = 0; i < updates.Count; i++)
			{
				if (!updates[i])
				{
					this.m_bgSprites[i].imageClear();
				}

			}
		}

		/// <summary>
		/// Only the transform of the 3D background is captured; the other fields keep their
		/// defaults.
		/// </summary>
		public ViewImageData GetBg3D()
		{
			return new ViewImageData()
			{transform = new TransformSerializer(this.bg3d.transform)};
		}

		/// <summary>
		/// Writes layer i's transform into obj[i] by position in the list, not by id, so obj must
		/// hold no more entries than there are layers.
		/// </summary>
		public void GetBGSprite(System.Collections.Generic.List<ViewImageData> obj)
		{
			for (int i = 0; i < obj.Count; i++)
			{
				obj[i].transform = new TransformSerializer(this.m_bgSprites[i].transform);
			}
		}

		/// <summary>
		/// Each light missing from the scene leaves its section of the returned data at default
		/// values. Spot rotations are read from world eulerAngles, which matches how SetSpotlight
		/// writes them.
		/// </summary>
		public ViewLightData GetLights()
		{
			ViewLightData data = new ViewLightData();
			if (this.Pointlight != null)
			{
				data.point.enable = this.Pointlight.lights.enabled;
				data.point.position = new Vector3Serialize(this.Pointlight.transform.localPosition);
				data.point.intensity = this.Pointlight.lights.intensity;
				data.point.color = new ColorSerializer(this.Pointlight.lights.color);
				data.point.range = this.Pointlight.lights.range;
			}
			if (this.SpotlightL != null)
			{
				data.spotL.enable = this.SpotlightL.lights.enabled;
				data.spotL.position = new Vector3Serialize(this.SpotlightL.transform.localPosition);
				data.spotL.rotation = new Vector3Serialize(this.SpotlightL.transform.eulerAngles);
				data.spotL.intensity = this.SpotlightL.lights.intensity;
				data.spotL.color = new ColorSerializer(this.SpotlightL.lights.color);
				data.spotL.range = this.SpotlightL.lights.range;
				data.spotL.angle = this.SpotlightL.lights.spotAngle;
			}
			if (this.SpotlightR != null)
			{
				data.spotR.enable = this.SpotlightR.lights.enabled;
				data.spotR.position = new Vector3Serialize(this.SpotlightR.transform.localPosition);
				data.spotR.rotation = new Vector3Serialize(this.SpotlightR.transform.eulerAngles);
				data.spotR.intensity = this.SpotlightR.lights.intensity;
				data.spotR.color = new ColorSerializer(this.SpotlightR.lights.color);
				data.spotR.range = this.SpotlightR.lights.range;
				data.spotR.angle = this.SpotlightR.lights.spotAngle;
			}
			if (this.DirectLight != null)
			{
				data.direct.enable = this.DirectLight.lights.enabled;
				data.direct.intensity = this.DirectLight.lights.intensity;
				data.direct.color = new ColorSerializer(this.DirectLight.lights.color);
			}
			return data;
		}
	}
}
