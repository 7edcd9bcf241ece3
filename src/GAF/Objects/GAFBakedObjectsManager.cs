/*
 * Manager for baked GAF objects. reload turns off shadow casting and receiving on the cached
 * renderer before the base reload. deepClear removes the controller from every baked object before
 * the base clear runs.
 */
using System;

using UnityEngine;

using GAF.Core;
using GAFInternal.Assets;
using GAFInternal.Core;
using GAFInternal.Objects;
using GAFInternal.Utils;

namespace GAF.Objects
{
    /// 
	/// \brief This component allows to update animation frames for the GAF baked animations via manager component.
	/// 
    [AddComponentMenu("")]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [Serializable]
    public class GAFBakedObjectsManager : GAFBakedObjectsManagerInternal<GAFBakedObject>
    {       
            public override void reload()
            {
                cachedRenderer.castShadows = false;
                cachedRenderer.receiveShadows = false;
                base.reload();
            }

        public override void deepClear()
        {
            // Runs before base.deepClear, so m_BakedObjects is walked in the state it had before
            // the base clear.
            foreach (var obj in m_BakedObjects)
            {
                obj.removeController();
            }
            base.deepClear();
        }
    }
}
