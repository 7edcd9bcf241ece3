/*
 * Animator component bound to GAFObjectsManager. reload first registers the custom resource
 * delegate creators, then runs the base reload.
 */
using UnityEngine;
using GAF.Objects;
using GAF.Events;
using GAFInternal.Core;

namespace GAF.Core
{    
    /// 
	/// \brief Component for playing GAF animations. 
	/// 
	[AddComponentMenu("GAF/GAFAnimator")]
    [ExecuteInEditMode]
	[RequireComponent(typeof(GAFObjectsManager))]
	public class GAFAnimator : GAFAnimatorInternal<GAFObjectsManager>
    {
        public override void reload()
        {
            GAFCustomDelegateCreator.Init();
            base.reload();
        }
    }
}
