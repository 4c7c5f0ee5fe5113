/*
 * Holds one level's name as a single public string field.
 */
namespace Data
{
    public class LevelsListData
    {
        public string Name;
    }
}
