/*
 * Gives GAFCustomResourceDelegate two reflection-based factories that turn a method name into a
 * Func<string, GAFTexturesResourceInternal>. One binds an instance method of a given object, and
 * the other binds a static method of a type named by a string. Init installs both factories and
 * runs from the reload overrides.
 */
using System;
using GAFInternal.Assets;
using GAFInternal.Core;
using UnityEngine;

namespace GAF.Core
{
    ///
    /// \brief This class is used by the GAFAnimator\Baked and GAFMovieClip\Baked components in case of custom resource loading.
    ///
    public static class GAFCustomDelegateCreator
    {
		///
		/// \brief Implements the default GAFCustomResourceLoader.
		///
		public static void Init()
		{
			GAFCustomResourceDelegate.DelegateCreator = Creator;
			GAFCustomResourceDelegate.StaticDelegateCreator = StaticCreator;
		}

		private static Func<string, GAFTexturesResourceInternal> Creator( object _Target, String _Method)
		{
			Func<string, GAFTexturesResourceInternal> res = null;
			res = Delegate.CreateDelegate(typeof(Func<string, GAFTexturesResourceInternal>), _Target, _Target.GetType().GetMethod(_Method)) as Func<string, GAFTexturesResourceInternal>;
			return res;
		}

		private static Func<string, GAFTexturesResourceInternal> StaticCreator(String _TargetTypeString, string _Method)
		{
            // Type.GetType needs an assembly-qualified name unless the type is in the calling
            // assembly or mscorlib.
            Type TargetType = Type.GetType(_TargetTypeString);
            // A null target makes CreateDelegate bind a static method.
            return Delegate.CreateDelegate(typeof(Func<string, GAFTexturesResourceInternal>), null, TargetType.GetMethod(_Method)) as Func<string, GAFTexturesResourceInternal>;
		}
    }
}
