/*
 * Shows the WPF wait cursor across the whole application from construction until Dispose, which
 * restores whatever override was active before, so it suits a using block.
 */
using System;
using System.Windows.Input;

namespace QuestionBank.Class
{
    class WaitCursor : IDisposable
    {
        // Fields
        private Cursor _previousCursor;

        // Constructor
        public WaitCursor()
        {
            
                _previousCursor = Mouse.OverrideCursor;

                Mouse.OverrideCursor = Cursors.Wait;
            
        }
        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
