/*
 * Event data that carries a material flag and an integer type code.
 */
using System;

namespace brareria
{
	public class LibPriceChangedEventArgs:EventArgs
	{
		private bool _bMaterial;
		private int _type;
		public LibPriceChangedEventArgs(bool bMaterial, int type)
		{
			_bMaterial = bMaterial;
			_type = type;
		}
		public bool BeMaterial
		{
			get{return _bMaterial;}
			set{_bMaterial = value;}
		}
		public int Type 
		{
			get{return _type;}
			set{_type = value;}
		}
	}

}
