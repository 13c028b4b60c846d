/*
 * On Awake, sets the material's _Color to white with alpha InitialOpacity, when that value differs
 * from 1 and the shader has _Color.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TiledInitialShaderProperties : MonoBehaviour
    {
        // NOTE: Currently this uses the "Color" property to make tiles invisible

        [Range(0.0f, 1.0f)]
        public float InitialOpacity = 1.0f;

        void Awake()
        {
            MeshRenderer mr = this.gameObject.GetComponent<MeshRenderer>();

            if (this.InitialOpacity != 1.0f)
            {
                // Accessing mr.material gives this renderer its own material instance, so other
                // tiles keep theirs.
                if (mr.material.HasProperty("_Color"))
                {
                    mr.material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, InitialOpacity));
                }
            }
        }
    }
}
