using System.Threading.Tasks;
using EvidenceCenter.Database;
using EvidenceCenter.Forms.Controls.Dashboard;
using EvidenceCenter.Options;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// Opens and closes cases; each open returns false on failure.
    /// </summary>
    public interface ICasesController
    {
        /// <summary>
        /// Any parameter of the case last opened successfully through open-repeat menu item (reopened saved case).
        /// </summary>
        RecentCaseOptions LastOpenedCaseInfo { get; }

        /// <summary>
        /// Opens case editor database for specified parameters.
        /// </summary>
        /// <param name="options">Case description.</param>
        /// <param name="openType">Specify which scenario is using (First time or Repeated).</param>
        /// <returns>True on successful opening, false otherwise</returns>
        Task<bool> OpenCaseAsync(RecentCaseOptions options, OpenType openType = OpenType.RepeatedOpen);

        /// <summary>
        /// Opens case editor database for specified parameters.
        /// </summary>
        /// <param name="caseFolder">Path to the root folder of case report.</param>
        /// <param name="dbEngine">Database engine.</param>
        /// <param name="openType">Specify which scenario is using (First time or Repeated).</param>
        /// <returns>True on successful opening, false otherwise</returns>
        Task<bool> OpenCaseAsync(string caseFolder, DbEngine dbEngine, OpenType openType = OpenType.RepeatedOpen);

        /// <summary>
        /// Opens case editor database for specified parameters in case CLI mode.
        /// </summary>
        /// <param name="options">Case description.</param>
        /// <param name="openType">Specify which scenario is using (First time or Repeated).</param>
        /// <returns>True on successful opening, false otherwise</returns>
        Task<bool> OpenCaseFromCliAsync(RecentCaseOptions options, OpenType openType = OpenType.RepeatedOpen);

        /// <summary>
        /// Opens case editor database for specified parameters in case CLI mode.
        /// </summary>
        /// <param name="caseFolder">Path to the root folder of case report.</param>
        /// <param name="dbEngine">Database engine.</param>
        /// <returns>True on successful opening, false otherwise</returns>
        Task<bool> OpenCaseFromCliAsync(string caseFolder, DbEngine dbEngine);

        /// <summary>
        /// Performs the database initialization with given parameters without any guarantee to succeed.
        /// The server is not supposed to start.
        /// </summary>
        /// <param name="caseFolder">Path to the root folder of case report.</param>
        /// <param name="dbEngine">Database engine.</param>
        /// <param name="logger">Task logger</param>
        Task<IDatabaseContext> InitializeNewDatabaseContextAsync(string caseFolder, DbEngine dbEngine, Fennetor.Core.Logging.IBasicLogger logger);

        /// <summary>
        /// Performs cleaning up local settings of the current case and then closing it.
        /// </summary>
        Task CloseCaseAsync();
    }
}
