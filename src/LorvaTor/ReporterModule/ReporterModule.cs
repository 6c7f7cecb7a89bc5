/*
 * Module whose Initialize stores 0 under the "Reporter_show" PlayerPrefs key, and whose
 * description refers to a log console opened by drawing circles.
 */
using UnityEngine;

namespace LorvaTor.ReporterModule
{
    public class ReporterModule : BaseModule
    {
        public int NumberOfCirclesToOpenReporter = 2;

        private Reporter m_Reporter;

        protected override void Initialize()
        {
            PlayerPrefs.SetInt("Reporter_show", 0);
        }

        public override string GetModuleDescription()
        {
            return "Creates a console to view logs on mobile devices. Simply draw N circle(s) with your finger to open the console. ";
        }
    }
}
