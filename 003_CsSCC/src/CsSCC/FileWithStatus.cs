/*
 * Pairs a file name with its source control status; the constructor sets both values once and the
 * read-only properties return them unchanged.
 */
namespace CsSCC
{
    public class FileWithStatus
    {
        string m_pFileName;
        SccStatus m_eSccStatus;

        public FileWithStatus(string fileName, SccStatus status)
        {
            m_pFileName = fileName;
            m_eSccStatus = status;
        }

        public SccStatus Status
        {
            get
            {
                return m_eSccStatus;
            }
        }

        public string FileName
        {
            get
            {
                return m_pFileName;
            }
        }
    }
}
