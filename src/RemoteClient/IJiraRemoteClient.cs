using System.Collections.Generic;

namespace outlook2jira.RemoteClient
{
    public interface IJiraRemoteClient
    {
        ServerInfo GetServerInfo();
        ServerInfo GetServerInfo(string username, string password, string url);
        JiraUser GetUser(string username, string password, string url);
        JiraUser GetMyself();
        CreateIssueMetaData GetProjectsAndIssueTypesByCreateMeta();
        CreateIssueMetaData GetFieldsByCreateMeta(string projectId, string issueTypeId);
        IList<Project> GetAllVisibleProjects();
        CreateMetaPage<IssueType> GetCreateMetaIssuetypes(string projectId);
        CreateMetaPage<FieldMeta> GetCreateMetaFields(string projectId, string issueTypeId);
        IList<IssueType> GetIssueTypes();
        IList<Status> GetStatuses();
        IList<Field> GetFields();
        JiraSearchResult SearchByJql(string jql);
        JiraIssue CreateIssue(string projectId, string issueTypeId, IssueFields fields);
        JiraComment AddComment(string issueKey, string comment);
        void AddAttachment(string issueKey, string filePath);
        IList<JEMHProfile> GetJEMHProfiles();
        JiraLicense GetLicense();
    }
}
