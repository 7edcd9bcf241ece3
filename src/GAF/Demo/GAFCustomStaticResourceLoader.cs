/*
 * Static counterpart for the delegate creator that works from a type name. getResource asserts
 * false with a message saying it is only an editor example, then returns null.
 */
using GAFInternal.Assets;
using GAFInternal.Utils;

namespace GAF.Demo
{
    ///
    /// \brief Example implementation for used in \c GAF.Core.GAFCustomResourceDelegate objects.
    ///
    public static class GAFCustomStaticResourceLoader
    {
		public static GAFTexturesResourceInternal getResource(string _ResourceName)
		{
            GAFTexturesResourceInternal Resource = null;
            GAFUtils.Assert(false, "[GAF] GAFCustomStaticResourceLoader::getResource - is supposed to work only in editor and as example.\n Extend it if you want it to work in final builds!");
            return Resource;
		}
    }
}
