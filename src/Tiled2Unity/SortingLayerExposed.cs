/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class SortingLayerExposed : MonoBehaviour
    {

    }
}
