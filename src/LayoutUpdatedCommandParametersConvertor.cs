/*
 * Converts the values of a WPF multi-binding into one LayoutUpdatedCommandParameters. The values
 * come in tab order as height-then-width pairs: index 0 is the first tab's height, 1 its width,
 * and so on through index 21. Each non-null entry is unboxed as a double and stored in the
 * matching property, and a null leaves that property at 0. The conversion works only one way.
 */
using System;
using System.Windows.Data;

namespace ROBOTOOLS
{
    public class LayoutUpdatedCommandParametersConvertor: IMultiValueConverter
    {
        /// <summary>
        /// This overload is not part of IMultiValueConverter. It returns a shallow copy of the
        /// array, so the elements themselves are shared with the input.
        /// </summary>
        public object Convert(object[] values)
        {
            return values.Clone();
        }


        /// <summary>
        /// values must have at least 22 entries, or the index throws. Any entry that is non-null
        /// but not a boxed double throws InvalidCastException when unboxed, and that includes
        /// DependencyProperty.UnsetValue.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            LayoutUpdatedCommandParameters layout_parameters = new LayoutUpdatedCommandParameters();
            // Because difference is 0, each size passes through unchanged; for example, an input
            // of 300.5 is stored as 300.5.
            double difference = 0;
            if (values[0] != null)
                layout_parameters.Tab_information_actual_height = (double)values[0] - difference;
            if (values[1] != null)
                layout_parameters.Tab_information_actual_width = (double)values[1] - difference;
            if (values[2] != null)
                layout_parameters.Tab_setting_actual_height = (double)values[2] - difference;
            if (values[3] != null)
                layout_parameters.Tab_setting_actual_width = (double)values[3] - difference;
            if (values[4] != null)
                layout_parameters.Tab_service_procedure_actual_height = (double)values[4] - difference;
            if (values[5] != null)
                layout_parameters.Tab_service_procedure_actual_width = (double)values[5] - difference;
            if (values[6] != null)
                layout_parameters.Tab_test_actual_height = (double)values[6] - difference;
            if (values[7] != null)
                layout_parameters.Tab_test_actual_width = (double)values[7] - difference;
            if (values[8] != null)
                layout_parameters.Tab_system_view_actual_height = (double)values[8] - difference;
            if (values[9] != null)
                layout_parameters.Tab_system_view_actual_width = (double)values[9] - difference;
            if (values[10] != null )
                layout_parameters.Tab_last_robot_operation_actual_height = (double)values[10] - difference;
            if (values[11] != null)
                layout_parameters.Tab_last_robot_operation_actual_width = (double)values[11] - difference;
            if (values[12] != null )
                layout_parameters.Tab_operation_log_actual_height = (double)values[12] - difference;
            if (values[13] != null)
                layout_parameters.Tab_operation_log_actual_width = (double)values[13] - difference;
            if (values[14] != null)
                layout_parameters.Tab_analog_reading_actual_height = (double)values[14] - difference;
            if (values[15] != null)
                layout_parameters.Tab_analog_reading_actual_width = (double)values[15] - difference;
            if (values[16] != null)
                layout_parameters.Tab_special_information_actual_height = (double)values[16] - difference;
            if (values[17] != null)
                layout_parameters.Tab_special_information_actual_width = (double)values[17] - difference;
            if (values[18] != null)
                layout_parameters.Tab_debug_actual_height = (double)values[18] - difference;
            if (values[19] != null)
                layout_parameters.Tab_debug_actual_width = (double)values[19] - difference;
            if (values[20] != null)
                layout_parameters.Tab_data_history_actual_height = (double)values[20] - difference;
            // Index 21, the last one read, is the data history tab's width. Entries past index 21
            // are ignored.
            if (values[21] != null)
                layout_parameters.Tab_data_history_actual_width = (double)values[21] - difference;

            return layout_parameters;
        }

        /// <summary>
        /// Sizes never flow back to the bound sources, so this direction only throws
        /// NotSupportedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
