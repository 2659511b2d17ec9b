-- hr_setting：Calc.getUser/setUser 用的用户对应表和登录用户
CREATE DATABASE IF NOT EXISTS hr_setting;
CREATE TABLE IF NOT EXISTS hr_setting.lbl_user (
    user_id VARCHAR(64) NOT NULL,
    nc_user_id VARCHAR(64) NOT NULL
);
CREATE USER IF NOT EXISTS 'hr_setting'@'localhost' IDENTIFIED BY 'YOUR_PASSWORD';
CREATE USER IF NOT EXISTS 'hr_setting'@'%' IDENTIFIED BY 'YOUR_PASSWORD';
GRANT SELECT, INSERT, DELETE ON hr_setting.* TO 'hr_setting'@'localhost';
GRANT SELECT, INSERT, DELETE ON hr_setting.* TO 'hr_setting'@'%';
