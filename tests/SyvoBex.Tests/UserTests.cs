using MySql.Data.MySqlClient;
using Xunit;

namespace SyvoBex.Tests
{
    public class UserTests
    {
        /// <summary>
        /// Opens its own connection and passes the key as a parameter.
        /// </summary>
        static int Rows()
        {
            using (MySqlConnection c = new MySqlConnection("SERVER=127.0.0.1;DATABASE=hr_setting;UID=hr_setting;PWD=YOUR_PASSWORD;SslMode=none;"))
            {
                c.Open();
                MySqlCommand count = new MySqlCommand("select count(*) from lbl_user where nc_user_id = @u", c);
                count.Parameters.AddWithValue("@u", JGKZLib.Version.UserName);
                return System.Convert.ToInt32(count.ExecuteScalar());
            }
        }

        [Fact]
        public void User_mapping_is_stored_replaced_and_read()
        {
            // Constant.HrSERVERADDR is set to the same host that Rows and the cleanup use.
            Constant.HrSERVERADDR = "127.0.0.1";
            Calc.setUser("u1");
            Assert.Equal("u1", Calc.getUser());
            Calc.setUser("u2");
            Assert.Equal("u2", Calc.getUser());
            // A second setUser replaces the row instead of adding one, so exactly one row remains.
            Assert.Equal(1, Rows());
            using (MySqlConnection c = new MySqlConnection("SERVER=127.0.0.1;DATABASE=hr_setting;UID=hr_setting;PWD=YOUR_PASSWORD;SslMode=none;"))
            {
                c.Open();
                // Removing the row leaves the next run empty and makes getUser return "".
                MySqlCommand clear = new MySqlCommand("delete from lbl_user where nc_user_id = @u", c);
                clear.Parameters.AddWithValue("@u", JGKZLib.Version.UserName);
                clear.ExecuteNonQuery();
            }
            Assert.Equal("", Calc.getUser());
        }
    }
}
