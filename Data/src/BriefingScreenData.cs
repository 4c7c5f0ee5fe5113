/*
 * Holds a single string field, slide, for a briefing screen, with no logic.
 */
namespace Data
{
    public class BriefingScreenData
    {
        public string slide;
    }
}
