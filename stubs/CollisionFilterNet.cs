/*
 * Stand-in for the host program's collision filter. The host's collision check is not rebuilt;
 * this keeps the filter sets and tolerances it is given so that the caller can show them.
 */
using System.Collections.Generic;

namespace weldavik.bridge.filterConfiguration
{
    public class CollisionFilterNet
    {
        private Tolerances m_tolerances = new Tolerances();
        private List<List<string>> m_filterSets = new List<List<string>>();

        public Tolerances tolerances()
        {
            return m_tolerances;
        }

        public void vFilterSetsSet(List<List<string>> filterSets)
        {
            m_filterSets = filterSets;
        }

        public List<List<string>> filterSetsGet()
        {
            return m_filterSets;
        }
    }

    public class Tolerances
    {
        public double Distance { get; private set; }
        public double MinPipeSize { get; private set; }
        public double MinCableDiameter { get; private set; }

        public void vDistanceSet(double fDistance)
        {
            Distance = fDistance;
        }

        public void vMinPipeSizeSet(double fMinPipeSize)
        {
            MinPipeSize = fMinPipeSize;
        }

        public void vMinCableDiameterSet(double fMinCableDiameter)
        {
            MinCableDiameter = fMinCableDiameter;
        }
    }
}
