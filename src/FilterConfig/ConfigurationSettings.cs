/*
 * Holds the three tolerance values and the description of one configuration. Values come from
 * constructor defaults, from another instance, or from a configuration file read through the
 * generated XML classes.
 */
namespace FilterConfig
{
    using System;
    using System.Windows.Forms;

    public class ConfigurationSettings
    {
        private double m_fDistance;
        private double m_fMinPipeDiameter;
        private double m_fMinCableDiameter;
        private String m_sDescription = "";

        public ConfigurationSettings(double fDistance = 0.0, double fMinPipeDiameter = 0.0, double fMinCableDiameter = 0.0)
        {
            m_fDistance = fDistance;
            m_fMinPipeDiameter = fMinPipeDiameter;
            m_fMinCableDiameter = fMinCableDiameter;
        }

        /// <summary>
        /// Copies every field, so the new instance can be edited without changing other.
        /// </summary>
        public ConfigurationSettings(ConfigurationSettings other)
        {
            m_fDistance = other.m_fDistance;
            m_fMinPipeDiameter = other.m_fMinPipeDiameter;
            m_fMinCableDiameter = other.m_fMinCableDiameter;
            m_sDescription = other.m_sDescription;
        }

        /// <summary>
        /// Deserializes the file and copies values from its Tolerance and Settings elements.
        /// FilterSet items are ignored here because check marks are applied to the trees by the
        /// configuration itself. If an element kind appears twice the later one wins, and a file
        /// without one of them keeps the current values for that part.
        /// </summary>
        public void readFromXml(string xmlPath)
        {
            ClrLib.XmlHelper xmlHelper = new ClrLib.XmlHelper();
            var filterConfiguration = xmlHelper.Deserialize<FilterConfiguration>(xmlPath, true);
            // A root element with no children leaves Items null; the defaults are then kept.
            foreach (var item in filterConfiguration.Items ?? new object[0])
            {
                var tolerance = item as FilterConfigurationTolerance;
                if (tolerance != null)
                {
                    m_fDistance = tolerance.Distance;
                    m_fMinPipeDiameter = tolerance.MinPipeDiameter;
                    m_fMinCableDiameter = tolerance.MinCableDiameter;
                }
                else
                {
                    var settings = item as FilterConfigurationSettings;
                    if (settings != null)
                    {
                        m_sDescription = settings.Description;
                    }
                }
            }
        }

        public double Distance
        {
            get {return m_fDistance;}
            set {m_fDistance = value;}
        }

        public double MinPipeDiameter
        {
            get { return m_fMinPipeDiameter; }
            set { m_fMinPipeDiameter = value; }
        }

        public double MinCableDiameter
        {
            get { return m_fMinCableDiameter; }
            set { m_fMinCableDiameter = value; }
        }

        public String Description
        {
            get { return m_sDescription; }
            set { m_sDescription = value; }
        }
    }
}
