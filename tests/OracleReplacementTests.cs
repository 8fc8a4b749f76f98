using System;
using System.Data;
using Oracle.DataAccess.Client;
using Xunit;

namespace TelerikMvcApplication1.Tests
{
    /// <summary>What the application's SQL needs from the Oracle database.</summary>
    public class OracleReplacementTests : TestDatabase
    {
        [Fact]
        public void EachNextvalOfASequenceYieldsTheNextNumber()
        {
            Sql("INSERT INTO COMMENTS (ID_COMMENT, ID_MOVEMENT) VALUES (COMMENT_SEQ.NEXTVAL, 'A')");
            Sql("INSERT INTO COMMENTS (ID_COMMENT, ID_MOVEMENT) VALUES (COMMENT_SEQ.NEXTVAL, 'B')");

            Assert.Equal("1A,2B", Sql("SELECT group_concat(ID_COMMENT || ID_MOVEMENT) FROM COMMENTS"));
        }

        [Fact]
        public void TextInTheDateFormatBoundIntoADateColumnReadsBackAsThatDate()
        {
            OracleConnection connection = new OracleConnection("DATA SOURCE=CORE");
            OracleCommand command = new OracleCommand("INSERT INTO COMMENTS (ID_COMMENT, \"COMMENT\", \"DATE\") VALUES (1, :comm, :commDate)", connection);
            command.BindByName = true;
            command.Parameters.Add(new OracleParameter("comm", "text"));
            command.Parameters.Add(new OracleParameter("commDate", "12/05/2011"));
            connection.Open();
            command.ExecuteNonQuery();

            OracleDataReader reader = new OracleCommand("SELECT \"DATE\" FROM COMMENTS", connection).ExecuteReader();
            Assert.True(reader.Read());
            Assert.Equal(new DateTime(2011, 5, 12), reader["DATE"]);
            connection.Close();
        }

        [Fact]
        public void AnAdapterWithKeysFindsRowsByReferenceAndWritesChangesBack()
        {
            Sql("INSERT INTO MOVEMENT (REFERENCE, TITLE) VALUES ('K-1', 'before')");
            OracleDataAdapter adapter = new OracleDataAdapter("select TITLE,REFERENCE from MOVEMENT", new OracleConnection("DATA SOURCE=CORE"));
            new OracleCommandBuilder(adapter);
            DataSet data = new DataSet();
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(data, "MOVEMENT");

            DataTable table = data.Tables["MOVEMENT"];
            Assert.False(table.Rows.Contains("K-2"));
            table.Rows.Find("K-1")["TITLE"] = "after";
            table.Rows.Add("new", "K-2");
            adapter.Update(data, "MOVEMENT");

            Assert.Equal("after,new", Sql("SELECT group_concat(TITLE) FROM (SELECT TITLE FROM MOVEMENT ORDER BY REFERENCE)"));
        }
    }
}
