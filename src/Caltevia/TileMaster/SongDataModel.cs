/*
 * Carries a song's name, which Program's last command sets.
 */
namespace Caltevia.TileMaster
{
    public class SongDataModel
    {
        public string name;
    }
}
