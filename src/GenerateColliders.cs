using UnityEngine;

public class GenerateColliders : MonoBehaviour
{
    /*
* This Script Generate Colliders of MeshRender
*/

    #region Functions

    #region  Mesh Collider 

    /// <summary>
    /// This Function Generate Mesh Collider to All GameObjects Containing Meshrender In Children
    /// </summary>
    public void GanerateColliders()
    {

        MeshRenderer[] Meshes = GetComponentsInChildren<MeshRenderer>();

        for (int i = 0; i < Meshes.Length; i++)
        {
            if (!Meshes[i].gameObject.GetComponent<Collider>())
            {
                Meshes[i].gameObject.AddComponent<MeshCollider>();
                Debug.Log("Add MeshCollider To Object Named " + Meshes[i].gameObject.name);
            }
        }

        DestroyImmediate(this);
    }

    /// <summary>
    /// This Function Destory Collider on GameObject
    /// </summary>
    public void RemoveColliders()
    {
        Collider[] Colliders = GetComponentsInChildren<Collider>();

        for (int i = 0; i < Colliders.Length; i++)
        {
            DestroyImmediate(Colliders[i].gameObject.GetComponent<Collider>());
        }

        DestroyImmediate(this);
    }

    #endregion



    #endregion
}
