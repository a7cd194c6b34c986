/*
 * Serializable result of starting training, holding only a training log ID string.
 */
using System;

[Serializable]
public class CAsStartTraining
{
	public string log_training_id;		// 練習記録ID

	public CAsStartTraining()
	{
		log_training_id = string.Empty;
	}
}
