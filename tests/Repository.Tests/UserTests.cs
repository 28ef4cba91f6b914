/*
 * Covers users, roles, powers and user groups on a fresh project. Imported users join the group
 * named in their row and take that group's role. Groups list their users as a tree, and power
 * trees are marked from the grants stored under a role id. A second test shows that a user's
 * online state follows the last refresh time and an optional per-project minutes setting.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Repository.Tests.OrganisationTreeTests;

namespace Repository.Tests
{
    [Collection("cfgdb")]
    public class UserTests
    {
        private readonly DbFixture _fx;
        public UserTests(DbFixture fx) { _fx = fx; }

        /// <summary>
        /// Every row names section Quality and group Inspectors, which match the rows inserted in
        /// the test; only the name, mobile and work code vary.
        /// </summary>
        private static UserList User(string name, string mobile, string code) =>
            new UserList { Name = name, Sex = "男", Section = "Quality", Usergroup = "Inspectors", Mobile = mobile, Email = name + "@x", Work_code = code, Password = "" };

        [Fact]
        public void Users_roles_powers_and_groups()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var uow = sp.GetRequiredService<IUnitOfWork>();
            var pid = NewProject(sp, "Users");

            // Role and the department/group the imported users join.
            var roleId = sp.GetRequiredService<IEvnerixUserRoleRepository>().AddUserRole("Inspector", 2);
            var section = new evnerix_project_section { projectid = pid, title = "Quality", type = 1 };
            sp.GetRequiredService<IEvnerixProjectSectionRepository>().Insert(section);
            uow.Commit();
            var group = new evnerix_project_usergroup { projectid = pid, sectionid = section.id, title = "Inspectors", description = "", create_ip = "", role_id = roleId };
            var groups = sp.GetRequiredService<IEvnerixProjectUserGroupRepository>();
            groups.Insert(group);
            uow.Commit();

            var users = sp.GetRequiredService<IEvnerixUserRepository>();
            Assert.Equal(1, users.ImportUsers(new[] { User("Ann", "13900000001", "U-1"), User("Bob", "13900000002", "U-2") }, pid).ret);
            // Cid reuses Ann's mobile, so the import fails with ret 0 and a message for its row.
            var again = users.ImportUsers(new[] { User("Cid", "13900000001", "U-3") }, pid);
            Assert.Equal(0, again.ret);
            Assert.StartsWith("2,", again.msg);
            var ann = users.Get(u => u.mobile == "13900000001");
            // Ann took the role of the Inspectors group that her row named.
            Assert.Equal(roleId, ann.roleid);

            var tree = Assert.Single(groups.GetProjectUserTreeBySectionId(section.id, pid));
            Assert.Equal("Inspectors", tree.title);
            Assert.Equal(new[] { "Ann", "Bob" }, tree.children.Select(c => c.name).OrderBy(n => n));
            // Each user node points to its group node through pid.
            Assert.All(tree.children, c => Assert.Equal(tree.id, c.pid));

            // Power tree: the project type reads the grants of the role with its id.
            var powers = sp.GetRequiredService<IEvnerixUserPowerRepository>();
            // The first category of the power tree supplies the type given to the new powers.
            var category = powers.GetUserPower(-1).First();
            var projectType = new evnerix_project_type { name = "Factory" };
            // A second type first, so the project type's id differs from the role's.
            sp.GetRequiredService<IEvnerixProjectTypeRepository>().Insert(new[] { new evnerix_project_type { name = "Other" }, projectType });
            // Parent 0 makes Menu a top power, and View and Edit store Menu's id as a string.
            var menu = new evnerix_user_power { name = "Menu", description = "", value = "menu", parent = "0", type = category.type };
            powers.Insert(menu);
            uow.Commit();
            var view = new evnerix_user_power { name = "View", description = "", value = "view", parent = menu.id.ToString(), type = category.type };
            var edit = new evnerix_user_power { name = "Edit", description = "", value = "edit", parent = menu.id.ToString(), type = category.type };
            powers.Insert(new[] { view, edit });
            uow.Commit();
            var grants = sp.GetRequiredService<IEvnerixUserRolePowerRepository>();
            // View is granted under the project type's id, and Edit under the role's id.
            grants.Insert(new[] { new evnerix_user_role_power { roleid = projectType.id, powerid = view.id }, new evnerix_user_role_power { roleid = roleId, powerid = edit.id } });
            uow.Commit();

            var menuNode = powers.GetUserPower(projectType.id).First(c => c.type == category.type).children.Single(c => c.title == "Menu");
            // Menu has no grant of its own, so it stays unchecked although View under it is
            // checked. Edit is granted only to the role, so it is unchecked here.
            Assert.False(menuNode.@checked);
            Assert.Equal(new[] { ("Edit", false), ("View", true) }, menuNode.children.Select(c => (c.title, c.@checked)).OrderBy(c => c.title));
            var rolePowers = powers.GetUserRolePowers(roleId).Where(p => p.id == view.id || p.id == edit.id).OrderBy(p => p.id);
            // For the role the marks are reversed and come back as strings: View is 0 and Edit is
            // 1.
            Assert.Equal(new[] { "0", "1" }, rolePowers.Select(p => p.Checked));
            var pagedPowers = powers.GetPowers("", category.type.ToString(), 1, 10);
            // Menu, View and Edit are the 3 powers of this type, and View reports its parent's
            // value, menu.
            Assert.Equal(3, pagedPowers.Total);
            Assert.Equal("menu", pagedPowers.Data.Single(p => p.id == view.id).parentvalue);
            // The imported Ann is listed by nickname, together with her role's name.
            Assert.Contains(users.GetAdmins(1, 1, 10).Data, a => a.nickname == "Ann" && a.rolename == "Inspector");
        }

        /// <summary>A user is online while the last refresh is within the configured minutes (5 without a setting).</summary>
        [Fact]
        public void Online_check_uses_the_refresh_time_and_system_config()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var uow = sp.GetRequiredService<IUnitOfWork>();
            var repo = sp.GetRequiredService<IEvnerixProjectUserRepository>();
            var pid = NewProject(sp, "Online");
            // The last refresh was 10 minutes ago, beyond the default of 5 minutes.
            var appUser = new evnerix_app_project_user { mid = 701, projectId = pid, appkey = "", openid = "", status = 0, refresh_time = System.DateTime.Now.AddMinutes(-10) };
            // No repository serves this table; the row goes in through the shared context.
            sp.GetRequiredService<ApiConfigDbContext>().evnerix_app_project_user.Add(appUser);
            uow.Commit();
            // No system config has this key yet, so the default of 5 minutes applies and a refresh
            // 10 minutes ago counts as offline.
            Assert.False(repo.IsOnlie(701, pid, "online_minutes_" + pid));
            // RefreshOnLine updates the refresh time for this user and project and reports 1.
            Assert.Equal(1, repo.RefreshOnLine(701, pid));
            Assert.True(repo.IsOnlie(701, pid, "online_minutes_" + pid));

            // appUser is tracked by the shared context, so the Commit below saves this change.
            appUser.refresh_time = System.DateTime.Now.AddMinutes(-10);
            uow.Commit();
            Assert.False(repo.IsOnlie(701, pid, "online_minutes_" + pid));
            sp.GetRequiredService<IEvnerixSystemConfigRepository>().Insert(new evnerix_system_config { key = "online_minutes_" + pid, value = "15" });
            uow.Commit();
            // With the key set to 15, a refresh 10 minutes ago counts as online.
            Assert.True(repo.IsOnlie(701, pid, "online_minutes_" + pid));
        }
    }
}
