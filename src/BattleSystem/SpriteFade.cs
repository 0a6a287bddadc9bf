using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem
{
    public class SpriteFade : MonoBehaviour
    {
        [SerializeField] private float delay;
        // Start is called before the first frame update
        void Start()
        {
            // Negative z spins clockwise. FastBeyond360 makes the full turn play instead of
            // resolving to no rotation. It loops forever, one turn per 2 s.
            this.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, -360), 2.0f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
            return;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
