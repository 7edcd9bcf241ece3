/*
 * Looks up texture resources by name in a serialized list filled in the inspector. getResource has
 * the Func<string, GAFTexturesResourceInternal> shape that the instance delegate creator binds by
 * method name.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GAF.Demo
{
    ///
	/// \brief Example implementation for used in \c GAF.Core.GAFCustomResourceDelegate objects.
    ///
	[AddComponentMenu("GAF/Demo/GAFCustomResourceLoader")]
    public class GAFCustomResourceLoader : MonoBehaviour
    {
		[SerializeField]
		List<GAFInternal.Assets.GAFTexturesResourceInternal> PreloadedResources = new List<GAFInternal.Assets.GAFTexturesResourceInternal>();

		public GAFInternal.Assets.GAFTexturesResourceInternal getResource(string _ResourceName)
		{
			// Find returns null when no name matches.
			return PreloadedResources.Find(delegate(GAFInternal.Assets.GAFTexturesResourceInternal resource)
			{
				return resource.name == _ResourceName;
			});
		}
    }
}
