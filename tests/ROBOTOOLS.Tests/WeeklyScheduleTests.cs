using System;
using System.Collections.Generic;
using Server;
using Server.Events;
using Xunit;

namespace ROBOTOOLS.Tests
{
    /// <summary>
    /// Joining this collection makes these tests run one at a time with the robot link tests, since
    /// both use the same connection.
    /// </summary>
    [Collection("Robot link")]
    public class WeeklyScheduleTests
    {
        private readonly WeeklyScheduleViewModel view_model;

        public WeeklyScheduleTests()
        {
            // Building the main window's view model opens the link, so it must happen before any
            // schedule command is sent.
            Assert.NotNull(MainWindowViewModel.Instance);
            // The same instance serves every test here and the program itself, so properties left
            // by one test are seen by the next.
            view_model = WeeklyScheduleViewModel.Instance;
        }

        [Fact]
        public void Send_parameters_reads_back_what_was_sent_and_a_cleared_day_stays_cleared()
        {
            view_model.Inactive_days_sunday = false;
            view_model.Inactive_days_monday = true;
            view_model.Inactive_days_tuesday = false;
            view_model.Inactive_days_wednesday = true;
            view_model.Inactive_days_thursday = false;
            view_model.Inactive_days_friday = false;
            view_model.Inactive_days_saturday = true;
            view_model.Inactive_hours_1 = false;
            view_model.Inactive_hours_2 = true;
            view_model.Inactive_hours_1_selected_start = new TimeSpan(21, 15, 0);
            view_model.Inactive_hours_1_selected_end = new TimeSpan(5, 45, 0);
            view_model.Inactive_hours_2_selected_start = new TimeSpan(12, 0, 0);
            view_model.Inactive_hours_2_selected_end = new TimeSpan(13, 30, 0);
            view_model.Program_enable_main = false;
            view_model.Program_enable_sperate_A = true;
            view_model.Program_enable_sperate_B = false;
            view_model.Program_enable_subzone_1 = true;
            view_model.Program_enable_subzone_2 = false;
            view_model.Program_enable_subzone_3 = true;
            view_model.Program_enable_subzone_4 = false;
            view_model.Mowing_Ferquecy_Main = WeeklyScheduleViewModel.MowingFerquecy.Low;
            view_model.Mowing_Ferquecy_A = WeeklyScheduleViewModel.MowingFerquecy.High;
            view_model.Mowing_Ferquecy_B = WeeklyScheduleViewModel.MowingFerquecy.Med;
            // For the entries used here, a position in the list equals its key; for example, [20]
            // is (20, "1400-1600").
            view_model.Zone_area_main_parameter_selected = view_model.Area_zone_parameters_list[20];
            view_model.Zone_area_a_parameter_selected = view_model.Area_zone_parameters_list[3];
            view_model.Zone_area_b_parameter_selected = view_model.Area_zone_parameters_list[0];
            view_model.Zone_area_subzone_1_parameter_selected = view_model.Area_zone_parameters_list[37];
            view_model.Zone_area_subzone_2_parameter_selected = view_model.Area_zone_parameters_list[11];
            view_model.Zone_area_subzone_3_parameter_selected = view_model.Area_zone_parameters_list[2];
            view_model.Zone_area_subzone_4_parameter_selected = view_model.Area_zone_parameters_list[5];
            // 70000 does not fit in 16 bits, so its return checks that all four distance bytes
            // survive (0, 1, 17, 112). 0 and 3 test the low end.
            view_model.Sub_zone_1_distance = 120;
            view_model.Sub_zone_2_distance = 70000;
            view_model.Sub_zone_3_distance = 0;
            view_model.Sub_zone_4_distance = 3;

            // The assertions follow with no wait, so they rely on the command having finished both
            // its send and its read-back before returning.
            view_model.Send_parameters_command.Execute(false);
            // The read-back overwrote every property: a change here would show if it had not.
            Assert.True(view_model.Inactive_days_monday);
            Assert.True(view_model.Inactive_days_wednesday);
            Assert.True(view_model.Inactive_days_saturday);
            // The four days left unset must come back cleared, not only the three that were set.
            Assert.False(view_model.Inactive_days_sunday || view_model.Inactive_days_tuesday || view_model.Inactive_days_thursday || view_model.Inactive_days_friday);
            Assert.False(view_model.Inactive_hours_1);
            Assert.True(view_model.Inactive_hours_2);
            Assert.Equal(new TimeSpan(21, 15, 0), view_model.Inactive_hours_1_selected_start);
            Assert.Equal(new TimeSpan(5, 45, 0), view_model.Inactive_hours_1_selected_end);
            Assert.Equal(new TimeSpan(12, 0, 0), view_model.Inactive_hours_2_selected_start);
            Assert.Equal(new TimeSpan(13, 30, 0), view_model.Inactive_hours_2_selected_end);
            // The order is main, zone A, zone B, then subzones 1 to 4, alternating so that any
            // shift by one position shows.
            Assert.Equal(new[] { false, true, false, true, false, true, false }, new[] { view_model.Program_enable_main, view_model.Program_enable_sperate_A, view_model.Program_enable_sperate_B, view_model.Program_enable_subzone_1, view_model.Program_enable_subzone_2, view_model.Program_enable_subzone_3, view_model.Program_enable_subzone_4 });
            Assert.Equal(WeeklyScheduleViewModel.MowingFerquecy.Low, view_model.Mowing_Ferquecy_Main);
            Assert.Equal(WeeklyScheduleViewModel.MowingFerquecy.High, view_model.Mowing_Ferquecy_A);
            Assert.Equal(WeeklyScheduleViewModel.MowingFerquecy.Med, view_model.Mowing_Ferquecy_B);
            Assert.Equal(new KeyValuePair<int, string>(20, "1400-1600"), view_model.Zone_area_main_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(3, "100-150"), view_model.Zone_area_a_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(0, "Deafult 0-50"), view_model.Zone_area_b_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(37, "4800-5000"), view_model.Zone_area_subzone_1_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(11, "500-600"), view_model.Zone_area_subzone_2_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(2, "50-100"), view_model.Zone_area_subzone_3_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(5, "200-250"), view_model.Zone_area_subzone_4_parameter_selected);
            Assert.Equal(new[] { 120, 70000, 0, 3 }, new[] { view_model.Sub_zone_1_distance, view_model.Sub_zone_2_distance, view_model.Sub_zone_3_distance, view_model.Sub_zone_4_distance });

            // Clearing a day that the robot now holds as set checks that a cleared bit is written,
            // too. Wednesday staying set shows that the other days' bits are kept.
            view_model.Inactive_days_monday = false;
            view_model.Send_parameters_command.Execute(false);
            Assert.False(view_model.Inactive_days_monday);
            Assert.True(view_model.Inactive_days_wednesday);
        }

        [Fact]
        public void Area_zones_sent_come_back_with_their_labels()
        {
            // These keys and their expected labels (30 is "3400-3600", 9 is "400-450") must match
            // the list's entries.
            view_model.Zone_area_main_parameter_selected = view_model.Area_zone_parameters_list[30];
            view_model.Zone_area_subzone_4_parameter_selected = view_model.Area_zone_parameters_list[9];
            view_model.Send_area_zone_parameters_command.Execute(null);
            // Resetting both locally to entry 1 before the get means the asserted values can only
            // have come from the robot.
            view_model.Zone_area_main_parameter_selected = view_model.Area_zone_parameters_list[1];
            view_model.Zone_area_subzone_4_parameter_selected = view_model.Area_zone_parameters_list[1];

            view_model.Get_area_zone_parameters_command.Execute(null);
            Assert.Equal(new KeyValuePair<int, string>(30, "3400-3600"), view_model.Zone_area_main_parameter_selected);
            Assert.Equal(new KeyValuePair<int, string>(9, "400-450"), view_model.Zone_area_subzone_4_parameter_selected);
        }

        [Fact]
        public void A_zone_area_value_with_no_label_leaves_the_rest_of_the_read_back_applied()
        {
            // Writing straight to the EEPROM bypasses the view model. 200 has no matching key in
            // the label list, so the get must map it to a pair with a null label.
            Manager.Set_robot_eeprom_param(Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_AREA_ZONE_A", ""), 200, false, 1000);
            Manager.Set_robot_eeprom_param(Manager.Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4", ""), 321, false, 1000);
            // Zeroing the local distance means 321 can only appear if the read-back got past the
            // unlabeled area value.
            view_model.Sub_zone_4_distance = 0;

            view_model.Get_area_zone_parameters_command.Execute(null);
            Assert.Equal(new KeyValuePair<int, string>(200, null), view_model.Zone_area_a_parameter_selected);
            Assert.Equal(321, view_model.Sub_zone_4_distance);
        }

        [Fact]
        public void Get_zone_distance_answers_with_the_selected_subzone_distance()
        {
            // Two subzones get different distances, so reading the wrong one would fail the check
            // below.
            view_model.Sub_zone_2_distance = 250;
            view_model.Sub_zone_3_distance = 1234;
            view_model.Send_zone_parameters_command.Execute(null);
            view_model.Sub_zone_type_selected = WeeklyScheduleViewModel.SubZoneType.Zone_subzone_3;

            // Wait_for_event subscribes before running the command, so even an answer that arrives
            // at once is caught.
            EepromParametersResponseEvent answer = RobotLinkTests.Wait_for_event<EepromParametersResponseEvent>(() => view_model.Get_zone_distance_command.Execute(null));
            // A single-parameter request must be reported as such, with exactly one value, unlike
            // the get-all-settings answer.
            Assert.False(answer.All_params_requested);
            EepromParamValue distance = Assert.Single(answer.Eeprom_param_values);
            Assert.Equal("API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3", distance.Parameter_name);
            Assert.Equal(1234u, distance.Parameter_value);
        }
    }
}
