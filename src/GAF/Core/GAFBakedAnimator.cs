using UnityEngine;
using GAF.Objects;
using GAF.Events;
using GAFInternal.Core;

namespace GAF.Core
{    
    /// 
	/// \brief Component for playing GAF animations in a baked mode for saving memory.
	/// 
	[AddComponentMenu("GAF/GAFBakedAnimator")]
	[ExecuteInEditMode]
	[RequireComponent(typeof(GAFBakedObjectsManager))]
    public class GAFBakedAnimator : GAFAnimatorInternal<GAFBakedObjectsManager>
    {
        public override void reload()
        {
            // Set the custom resource delegate creators before the base reload, as the other GAF
            // players do.
            GAFCustomDelegateCreator.Init();
            base.reload();
        }
    }
}
