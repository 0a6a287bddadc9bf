/*
 * An empty component; DisallowMultipleComponent allows at most one per GameObject.
 */
using UnityEngine;


namespace CoreSystem
{
    [DisallowMultipleComponent]
    public class ListObjectCreator : MonoBehaviour
    {
    }

}
