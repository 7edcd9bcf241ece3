using UnityEngine;
using GAF.Objects;
using GAF.Events;
using GAFInternal.Core;

namespace GAF.Core
{    
    /// 
	/// \brief Behaviour for playing GAF animations. Created by the \c GAF.Core.GAFMovieClipInstance.
	/// 
	[AddComponentMenu("GAF/GAFMovieClip")]
	[ExecuteInEditMode]
	[RequireComponent(typeof(GAFObjectsManager))]
    public class GAFMovieClip : GAFMovieClipInternal<GAFObjectsManager>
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
