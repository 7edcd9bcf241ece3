/*
 * Single GAF object component. reload switches off shadow casting and receiving on its cached
 * renderer, then runs the base reload.
 */
using UnityEngine;
using GAF.Core;
using GAF.Objects;

using GAFInternal.Assets;

using GAFInternal.Core;
using GAFInternal.Utils;
using GAFInternal.Geom;
using GAFInternal.Objects;


namespace GAF.Objects
{
	[AddComponentMenu("")]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class GAFObject : GAFObjectInternal
    {
            public override void reload()
            {
                cachedRenderer.castShadows = false;
                cachedRenderer.receiveShadows = false;
                base.reload();
            }
    }
}
