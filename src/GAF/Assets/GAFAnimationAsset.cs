using System;
using GAFInternal.Assets;

namespace GAF.Assets
{
	/// 
	/// \brief GAF asset class.
	/// 
	[Serializable]
	public class GAFAnimationAsset : GAFAnimationAssetInternal 
	{

	}
}
