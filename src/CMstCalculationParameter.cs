/*
 * Holds calculation parameter rows and returns a row's double value, looked up either by numeric
 * id or by label. It takes the first match in array order.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class CMstCalculationParameter
{
	public CMstCalculationParameterData[]	mst_calculation_parameter;

	public double GetCalculationParameter( int a_id )
	{
		for( int i = 0; i < mst_calculation_parameter.Length; i++ )
		{
			CMstCalculationParameterData data = mst_calculation_parameter[i];
			if( data.id == a_id ){
				return data.value;
			}
		}
		
		// 0 also stands for not found, so a missing id cannot be told apart from a parameter
		// stored as 0.
		return 0;
	}

	public double GetCalculationParameter( string a_label )
	{
		for( int i = 0; i < mst_calculation_parameter.Length; i++ )
		{
			CMstCalculationParameterData data = mst_calculation_parameter[i];
			if( data.label.Equals( a_label ) ){
				return data.value;
			}
		}
		
		return 0;
	}

	public class CMstCalculationParameterData
	{
		public int	id;							// サーバ上のデータのID
		public string	label;					// ラベル
		public double	value;					// 値
	}
}
//public CMstCalculationParameter
