/*
 * Runs Model.LoadAll over the given database list and returns 0 when it finishes or 1 when a
 * StopException ends it early.
 */
using System.Collections;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.Core
{
    class DbLoader
    {
        private readonly ArrayList m_dbs;
        private readonly Model m_model;

        public DbLoader(Model m, ArrayList dbsList)
        {
            m_dbs = dbsList;
            m_model = m;
        }
        public int LoadAll(IProgressInfo piPart, IProgressInfo pi)
        {
            try
            {
                // Exceptions other than StopException are not caught here and reach the caller.
                m_model.LoadAll(m_dbs, false, piPart, pi);
            }
            catch (StopException)
            {
                // return from the function upon a stop exception
                return 1;
            }
            return 0;
        }
    }
}
