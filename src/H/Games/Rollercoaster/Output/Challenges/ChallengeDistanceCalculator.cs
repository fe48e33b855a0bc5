/*
 * Estimates a challenge's track length by summing the starting ramp, the finish trigger's x offset
 * and one length per part, all read from PartProviderConfig. Most lookups go through GetRandom, so
 * when variants differ, two calls for the same challenge can return different totals.
 */
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Paths;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Paths.Parts;

namespace H.Games.Rollercoaster.Output.Challenges
{
    public class ChallengeDistanceCalculator
    {
        private readonly PartProviderConfig partProviderConfig;
        
        public ChallengeDistanceCalculator(PartProviderConfig partProviderConfig)
        {
            this.partProviderConfig = partProviderConfig;
        }

        /// <summary>
        /// Example: ramp 30, finish offset 5, Parts [Hill 20, Loop with start 4, radius 3 and end
        /// 4, giving 14], NumOfParts 3. Parts run Hill, Loop, Hill, so 30 + 5 + 54 = 89. With
        /// afterContinue, another ramp's half (15) makes 104.
        /// </summary>
        public float CalculateDistance(ChallengeData challenge, bool afterContinue)
        {
            float distance = 0f;

            distance += GetStartingRampLength();
            distance += GetFinishLineOffset();

            for (int i = 0; i < challenge.PartData.NumOfParts; i++)
            {
                // The stored parts repeat cyclically when NumOfParts exceeds the array length. An
                // empty Parts array with NumOfParts above zero throws DivideByZeroException.
                StoredPartData data = challenge.PartData.Parts[i % challenge.PartData.Parts.Length];

                // Part types other than these four add nothing.
                switch (data.PartType)
                {
                    case StoredPartData.PartTypeEnum.Hill:
                        distance += GetHillLength(data.Index);
                        break;
                    
                    case StoredPartData.PartTypeEnum.MultiHill:
                        distance += GetMultiHillLength(data.Index);
                        break;
                    
                    case StoredPartData.PartTypeEnum.Loop:
                        distance += GetLoopLength(data.Index);
                        break;
                    
                    case StoredPartData.PartTypeEnum.JumpingRamp:
                        distance += GetJumpingRampLength(data.Index);
                        break;
                }
            }

            if (afterContinue)
            {
                // Adds half of a separately sampled ramp, not half of the one used above.
                distance += GetStartingRampLength() / 2f;
            }
            
            return distance;
        }

        private float GetStartingRampLength()
        {
            float length = 0f;
            StartingRampData data = partProviderConfig.StartingRamp.GetRandom();
            length += data.StartPlatform.Length;
            length += data.Slope.Length;
            length += data.EndPlatform.Length;
            return length;
        }

        private float GetFinishLineOffset()
        {
            FinishLineData data = partProviderConfig.FinishLine;
            // Only the x component of the offset counts toward the distance.
            return data.FinishActivatorOffset.x;
        }

        private float GetHillLength(int index)
        {
            float length = 0f;
            HillData data = partProviderConfig.Hills[index].GetRandom();

            foreach (SlopeData slope in data.Slopes)
            {
                length += slope.Length;
            }
            
            return length;
        }
        
        private float GetMultiHillLength(int index)
        {
            float length = 0f;
            MultiHillData data = partProviderConfig.MultiHills[index].GetRandom();

            // Only the slopes of the first entry in Hills are summed.
            foreach (SlopeData slope in data.Hills[0].Slopes)
            {
                length += slope.Length;
            }
            
            return length;
        }
        
        private float GetLoopLength(int index)
        {
            float length = 0f;
            LoopData data = partProviderConfig.Loops[index].GetRandom();
            length += data.StartLength;
            // The loop contributes twice its radius, plus its straight lead-in and lead-out.
            length += data.Radius * 2f;
            length += data.EndLength;
            return length;
        }
        
        private float GetJumpingRampLength(int index)
        {
            float length = 0f;
            JumpingRampData data = partProviderConfig.JumpingRamps[index].GetRandom();
            length += data.LeftRamp.Length;
            length += data.RightRamp.Length;
            // The gap between the two ramps is added to both ramp lengths.
            length += data.Distance;
            return length;
        }
    }
}
