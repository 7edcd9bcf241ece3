/*
 * Manager component for GAFObject instances. reload turns off shadows cast and received by its
 * cached renderer, then delegates to the base reload.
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
    [AddComponentMenu("")]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [Serializable]
    public class GAFObjectsManager : GAFObjectsManagerInternal<GAFObject>
    {
		public override void reload()
		{
			cachedRenderer.castShadows = false;
			cachedRenderer.receiveShadows = false;
			base.reload();
		}
	}
}
