/*
 * Quits the application through Unity's Application.Quit when the close-application button is
 * clicked.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Quit
{
    public class CloseApplicationButtonMediator : HButtonMediator<CloseApplicationButton>
    {
        protected override void OnClick()
        {
            Application.Quit();
        }
    }
}
