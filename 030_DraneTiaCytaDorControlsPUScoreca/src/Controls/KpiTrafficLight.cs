/*
 * Inline KPI control that hosts a single TrafficLight when the definition is complete, or the
 * warning label otherwise. The traffic light gets the actual, optimal, margin and direction values
 * and the description's first line. It is placed at the origin and its clicks are forwarded as
 * this control's Click. This control then takes the traffic light's size at that moment.
 */
using DraneTia.CytaDor.Controls.PUScorecard.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
    public class KpiTrafficLight : KpiControl
    {
        public KpiTrafficLight(KpiDefinition definition)
        {
            if (definition == null)
                throw new ArgumentNullException(nameof(definition));

            this.Definition = definition;
            this.Display = DisplayType.Inline;

            if (definition.IsComplete())
                SetTrafficLight();
            else
                SetWarning();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region TRAFFIC LIGHT

        private void SetTrafficLight()
        {
            var trafficLight = new TrafficLight();
            Controls.Add(trafficLight);

            trafficLight.ActualValue = this.Definition.ActualValue;
            trafficLight.OptimalValue = this.Definition.GetOptimalValue();
            trafficLight.OptimalMargin = this.Definition.GetOptimalMarginValue();
            trafficLight.Direction = this.Definition.Direction;
            trafficLight.Label = FirstLine(this.Definition.Description);
            trafficLight.Name = Definition.Description + "_control";
            trafficLight.Location = new Point(0, 0);
            trafficLight.Click += (o, ev) => OnClick(ev);
            
            // The size is copied once here, after all properties are set.
            this.Size = trafficLight.Size;
        }

        /// <summary>
        /// Splits at the first CR or LF into at most two parts. "Sales\r\nQ1" gives "Sales", and
        /// text that starts with a line break gives an empty string.
        /// </summary>
        private static string FirstLine(string text)
        {
            if (text == null)
                return null;

            return text.Split(new char[] { '\r', '\n' }, 2)[0];
        }

        #endregion
    }
}
