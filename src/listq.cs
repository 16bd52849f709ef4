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
	
	
}
