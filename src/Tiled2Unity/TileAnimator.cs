/*
 * Shows or hides the MeshRenderer on a repeating cycle. A timer wraps every TotalAnimationTime
 * seconds, and the renderer is enabled only while the timer lies in [StartTime, StartTime +
 * Duration).
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TileAnimator : MonoBehaviour
    {
        // These values are set by the Tile Map Importer but can be modified in editor
        public float StartTime = -1;
        public float Duration = -1;
        public float TotalAnimationTime = -1;

        float timer;

        void Start()
        {
            this.timer = 0.0f;
        }

        void Update()
        {
            this.timer += Time.deltaTime;

            // Keep our timer short
            while (this.TotalAnimationTime > 0 && this.timer > this.TotalAnimationTime)
                this.timer -= this.TotalAnimationTime;

            MeshRenderer mr = this.gameObject.GetComponent<MeshRenderer>();
            bool enabled = mr.enabled;

            if (this.timer >= this.StartTime && this.timer < this.StartTime + this.Duration)
            {
                if (!enabled)
                {
                    mr.enabled = true;
                }
            }
            else
            {
                if (enabled)
                    mr.enabled = false;
            }
        }
    }
}
