/*
 * Holds the ScriptCore and ArrayList passed to the constructor, keeping a reference to the
 * caller's list rather than a copy; it has no other behavior.
 */
using System.Collections;

namespace SelsaRen.Script.CoreProject
{
    internal class DbLoader
    {
        private readonly ArrayList m_dbs;
        private readonly ScriptCore m_model;

        public DbLoader(ScriptCore m, ArrayList dbsList)
        {
            m_dbs = dbsList;
            m_model = m;
        }
    }
}
