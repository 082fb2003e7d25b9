/*
 * These are callback types for an item being added and for an insert at an index.
 */
using System.Windows.Forms;

namespace ChatGPT.WSControls
{
    public delegate void AddedEventHandler();
    public delegate void InsertEventHandler(int index);
}
