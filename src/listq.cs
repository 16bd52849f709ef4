/*
 * Fills qslctd from the listqs pool, either with 40 distinct random questions or with every
 * question of one category.
 */
using UnityEngine;

public partial class listq : MonoBehaviour
{
	public listquestion[] listqs;
	int i;
	public listquestion[] qslctd;
	void Start()
	{
		setuplistq();
	}
	
	public void loadquestiontest()
	{
		qslctd = new listquestion[40];
		bool[] taken = new bool[listqs.Length];
		for (i = 0; i < qslctd.Length; i++)
		{
			int pick = Random.Range(0, listqs.Length);
			// Rerolls until it finds an unused index, so listqs needs at least 40 entries.
			while (taken[pick])
			{
				pick = Random.Range(0, listqs.Length);
			}
			taken[pick] = true;
			qslctd[i] = listqs[pick];
		}
	}
	
	public void loadcat(int val)
	{
		int nbr = 0;
		// Counts matches first to size qslctd exactly, then the second pass copies them in pool
		// order.
		for (i = 0; i < listqs.Length; i++)
		{
			if (listqs[i].cat == val)
			{
				nbr++;
			}
		}
		qslctd = new listquestion[nbr];
		nbr = 0;
		for (i = 0; i < listqs.Length; i++)
		{
			if (listqs[i].cat == val)
			{
				qslctd[nbr] = listqs[i];
				nbr++;
			}
		}
	}
}
