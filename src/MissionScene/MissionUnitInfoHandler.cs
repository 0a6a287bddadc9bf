/*
 * Shows one heroine's name, face chip, spawn count, love value and point gauge. SetData only
 * stores the object in the ExpanderData; UpdateDraw later reads it back as HeroineData, so SetData
 * must run first. ResetDraw, called from Awake, zeroes the texts and values but leaves the face
 * sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;
namespace MissionScene
{
    public class MissionUnitInfoHandler : CoreMonoBehaviour
    {
        [SerializeField,SetComponent("panel")] GameObject _panel;
        [SerializeField,SetComponent("panel/name")] ValueControl _name;
        [SerializeField,SetComponent("panel/Image")] Image _image;
        [SerializeField,SetComponent("panel/values{0}",2)] ValueControl[] _values;
        [SerializeField,SetComponent("panel/lp")] ValueControl _lp;
        [SerializeField,SetComponent("this")] ExpanderData _data;
        public ExpanderData data { get{return _data;} }
        void Awake()
        {
            ResetDraw();
        }
        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
        public void PanelActive(bool b)
        {
            _panel.SetActive(b);
        }
        public void SetData(object o)
        {
            // Only stores the object; nothing is redrawn until UpdateDraw is called.
            _data.Set(o);
        }

        public void UpdateDraw()
        {
            HeroineData d = _data.Get<HeroineData>();
            _name.text = d.name;
            // The face sprite path is built from the heroine's listImage.
            _image.sprite = AssetLoad.Resource<Sprite>("chip_face_mam_216:" + d.listImage);
            _values[0].value1 = d.spawns.count;
            _values[1].value1 = d.love;
            // The gauge takes its current and maximum values from the heroine's spawn points.
            _lp.value1 = d.spawns.pointNow;
            _lp.max1 = d.spawns.pointMax;
        }
        public void ResetDraw()
        {
            _name.text = string.Empty;
            _values[0].value1 = 0;
            _values[1].value1 = 0;
            _lp.value1 = 0;
            _lp.max1 = 0;
        }
    }
}
