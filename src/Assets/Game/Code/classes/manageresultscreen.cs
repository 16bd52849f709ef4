/*
 * Turns a score into "nbr/40" and a second line in objtxtresult's text, a pass from 35 up, so 34
 * shows the failure line.
 */
using UnityEngine;
using TMPro;

public class manageresultscreen : MonoBehaviour
{
    public GameObject objtxtresult;

    public void setuppop(int nbr)
    {
        string strresult = nbr.ToString() + "/40\n";
        if (nbr >= 35)
        {
            strresult += "Test réussi !";
        }
        else
        {
            strresult += "Test échoué, il faut 35/40.";
        }
        objtxtresult.GetComponent<TextMeshProUGUI>().text = strresult;
    }
}
