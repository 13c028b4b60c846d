using UnityEngine;

namespace Tiled2Unity
{
    // If our custom importer is used then no ImportBehaviour objects should appear in our Scene
    public class ImportBehaviour : MonoBehaviour
    {
        public string ImportName;

        /// <summary>
        /// Logs every frame, so a leftover object keeps flooding the console until it is removed.
        /// </summary>
        void Update()
        {
            Debug.LogError(string.Format("ImportBehaviour {0} left in scene after importing. Check if import was successful and remove this object from scene {1}",
                this.ImportName, this.gameObject.name));
        }
    }
}
