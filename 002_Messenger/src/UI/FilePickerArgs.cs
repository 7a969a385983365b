// UI.FilePickerArgs: a document the platform file picker hands to the chat page (ChatPage sends it as a file).
namespace UI
{
    public sealed class FilePickerArgs
    {
        public readonly string Name;
        public readonly string fileLocation;

        public FilePickerArgs(string name, string fileLocation)
        {
            Name = name;
            this.fileLocation = fileLocation;
        }
    }
}
