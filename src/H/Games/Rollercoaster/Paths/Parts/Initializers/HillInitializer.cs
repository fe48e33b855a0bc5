/*
 * Builds a hill part as a chain of curve segments, one per slope, each beginning where the
 * previous one ended, after the whole hill is shifted by its offset.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Data.Segments;
using H.Games.Rollercoaster.Paths.Segments.Converters;
using H.Games.Rollercoaster.Paths.Segments.Initializers;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public class HillInitializer : BasePartInitializer<HillData>
    {
        private readonly ISegmentInitializer segmentInitializer;
        private readonly ISegmentDataConverter<CurveData> curveDataConverter;

        public override UnityAction<HillData, Part> OnCreated { get; set; }

        public HillInitializer(ISegmentInitializer segmentInitializer, ISegmentDataConverter<CurveData> curveDataConverter)
        {
            this.segmentInitializer = segmentInitializer;
            this.curveDataConverter = curveDataConverter;
        }

        protected override Part CreateInternal(Vector3 start, HillData data)
        {
            // The offset moves the whole hill, so the first slope begins at start plus Offset.
            start += data.Offset;
            
            // An empty Slopes array yields a part with no segments.
            var segments = new Segments.Segment[data.Slopes.Length];
            for (var i = 0; i < data.Slopes.Length; i++)
            {
                var slopeData = data.Slopes[i];
                // From start (5,1,0), a slope of length 4 and height 2 ends at (9,3,0), and the
                // next slope begins there.
                var end = start + Vector3.right * slopeData.Length + Vector3.up * slopeData.Height;
                var curveData = new CurveData()
                {
                    End = end,
                    StartAngle = 0,
                    EndAngle = 0, 
                    Stiffness = slopeData.Stiffness
                };

                var segmentData = curveDataConverter.Convert(start, curveData);
                // The hill's border flag is copied onto every segment it produces.
                segmentData.Border = data.Border;
                
                segments[i] = segmentInitializer.Init(segmentData);
                start = end;
            }

            return new Part(segments, null, null);
        }
    }
}
