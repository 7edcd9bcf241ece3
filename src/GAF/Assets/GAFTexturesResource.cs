using System;
using GAFInternal.Assets;

namespace GAF.Assets
{
	/// 
	/// \brief GAF texture resources asset class.
	/// 
	[Serializable]
	public class GAFTexturesResource : GAFTexturesResourceInternal 
	{

	}
}
