/*
 * The news alert's OK button applies the picked event first, then closes the alert.
 */
using UnityEngine;

public class NewsBtns : MonoBehaviour {
    public void NewsAlertOkBtn() {
        NewsControl.ApplyNews();
        NewsControl.CloseNewsAlert();
    }
}
