/*
 * Gives a baked GAF object a MeshCollider that follows its current mesh. init stores the baked
 * object, and updateToState swaps the collider's mesh.
 */
using System;
using UnityEngine;
using GAFInternal.Assets;
using GAFInternal.Core;
using GAFInternal.Utils;


namespace GAF.Objects
{
    ///
    /// \brief This component is used to make an object interactive
    ///
    [AddComponentMenu("")]
    [RequireComponent(typeof(MeshCollider))]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [Serializable]
    public class GAFBakedObjectController : MonoBehaviour
    {
        public GAFBakedObject bakedObject { get; private set;}
        public void init( GAFBakedObject _Object)
        {
            bakedObject = _Object;
        }

        public void updateToState(Mesh _Mesh, Material _Material)
        {
            // Clearing sharedMesh first makes Unity rebuild the collider even when the same Mesh
            // instance is assigned again after its data changed.
            collider.sharedMesh = null;
            collider.sharedMesh = _Mesh;
        }

        private MeshCollider m_Collider;
        /// <summary>
        /// Caches the required MeshCollider on first use. The 'new' modifier hides the inherited
        /// Component.collider property.
        /// </summary>
        private new MeshCollider collider
        {
            get
            {
                if(m_Collider == null)
                {
                    m_Collider = GetComponent<MeshCollider>();
                }
                return m_Collider;
            }
        }
    }
}
